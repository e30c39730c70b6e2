/*
 * Edits one security's broker-costs record in a modal dialog: a T3 group chosen from a list read
 * from a local SQLite file, and a package chosen from a second combo box. The constructor stores
 * the record id, fills both lists and then loads the stored values from the shared MySQL
 * connection to preselect them. On OK, an existing security is inserted or updated together with
 * data-feed rows in one transaction, and its cached files are deleted after commit. For a new
 * security, OK only replaces the package assignment. Static helpers save or update records, check
 * ownership and delete cached files by id, and each returns early when the shared connection is
 * not open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;

using calneVo;
using beeUI;

using SymbolManagerConnector;

using DataFeed;

namespace App.GridEditing
{
    /// <summary>
    /// Every database call here uses AppSettings.ConnectionPrimary, and a POTransaction opened on
    /// it groups the writes. The helpers called inside a transaction take no transaction argument,
    /// so they must run on that same connection while the caller holds it.
    /// </summary>
    internal sealed class BrokerSymbolForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Private Fields
        /// <summary>
        /// Set once in the constructor. When true, OK takes the package-only path and the group
        /// controls are disabled.
        /// </summary>
        private readonly bool _NewSecurity;
        /// <summary>
        /// Key for most queries. OK does nothing while this is below 1.
        /// </summary>
        private readonly int _SecurityID;
        /// <summary>
        /// Below 1 means no record exists yet, so OK inserts. InsertSecurity replaces it with the
        /// new row id, and buttonOK_Click restores the old value if the transaction rolls back.
        /// </summary>
        private int _BrokerCostsID;
        /// <summary>
        /// Package read by ShowBrokerCosts. It stays -1 when nothing was found or ShowBrokerCosts
        /// returned early, so any chosen package of 1 or more then counts as changed on OK.
        /// </summary>
        private int _PackageID;

        private IContainer components = null;
        private PanelEx panelEx;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label labelSecurityName;
        private ButtonX buttonOK;
        private ButtonX buttonCancel;
        private Label labelT3Group;
        private Label labelPackageID;
        private ComboBoxEx comboBoxPackageID;
        private ButtonX buttonUpdateT3Groups;
        private ComboBoxEx comboBoxT3Group;
        private ButtonX buttonFuturesChain;
        #endregion

        #region Constructors

        /// <summary>
        /// The order of steps matters. The id must be set before ShowBrokerCosts, which returns at
        /// once when it is below 1, and ShowBrokerCosts reads _SecurityID. Both combo boxes must be
        /// filled first so that selecting by text or value can find the stored items.
        /// </summary>
        public BrokerSymbolForm(int brokerCostsID, int securityID, string securityName, bool newSecurity)
        {
            this._PackageID = -1;
            this._BrokerCostsID = -1;
            this.InitializeComponent();

            // Builds the icon path from the application base directory and two path parts; a
            // missing file makes the Icon constructor throw here.
            this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(8, 8L, 1083098831), SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219374, '&', 4)));
            this.labelSecurityName.Text = securityName;

            this.SetSelectedId(brokerCostsID);
            this._SecurityID = securityID;

            this.FillT3GroupComboBox();
            ComboBoxHelpers.FillComboBox(this.comboBoxPackageID);
            this.ShowBrokerCosts();

            this._NewSecurity = newSecurity;
            // When the security is new, the group stays at whatever FillT3GroupComboBox or
            // ShowBrokerCosts selected, because the user cannot change it or reload the list.
            this.comboBoxT3Group.Enabled = !newSecurity;
            this.buttonUpdateT3Groups.Enabled = !newSecurity;
            // The binder gets both combo boxes and the OK and Cancel buttons, and is not kept in a
            // field.
            new KeyHandlerBinder(new List<Control>() { this.comboBoxT3Group, this.comboBoxPackageID }, this.buttonOK, this.buttonCancel);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the current record id, which changes after a successful insert on OK, so callers
        /// should read it after the dialog closes.
        /// </summary>
        public int GetSelectedId()
        {
            return this._BrokerCostsID;
        }

        /// <summary>
        /// Deletes cached files named by decimal id. With single set, only securityID's own file is
        /// removed. Otherwise a query keyed by securityID supplies the ids. For example, a query
        /// returning 12, 40 and 12 deletes the files "12" and "40" once each.
        /// </summary>
        internal static void DeleteFilesForIds(int securityID, bool single = false)
        {
            if (securityID < 1)
                return;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            string folder = Path.Combine(SymbolManager2.Editors.FormIBContractID.GetDataFolder(1016, 924), ComboBoxHelpers.GetCachedString('>', 3, 1185774419, null));
            folder = Path.Combine(folder, ComboBoxHelpers.GetCachedString('K', 2, 1185773594, null));
            // Creating the folder is a no-op when it already exists and keeps the later
            // File.Exists checks valid on a fresh install.
            Directory.CreateDirectory(folder);

            HashSet<int> ids = new HashSet<int>();
            if (single)
            {
                ids.Add(securityID);
            }
            else
            {
                using (MySqlCommand cmd = new MySqlCommand(MainForm2.DecodeString(null, 15, 1025425112, 5), AppSettings.ConnectionPrimary))
                {
                    cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 11L, 1083098741), MySqlDbType.Int32) { Value = securityID });
                    using (MySqlDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            int id = dr.GetInt32(0);
                            // Ids of zero or below are skipped, and the HashSet drops duplicates,
                            // so each file is touched once.
                            if (id > 0)
                                ids.Add(id);
                        }
                        // Closing the reader frees the shared connection before the delete loop,
                        // and before any later command on it.
                        dr.Close();
                    }
                }
            }

            foreach (int id in ids)
            {
                string fileName = Path.Combine(folder, id.ToString());
                if (File.Exists(fileName))
                    File.Delete(fileName);
            }
        }

        /// <summary>
        /// Returns true only when the command committed and changed at least one row. A commit that
        /// affects zero rows still returns false, and an exception is rolled back, logged and
        /// reported as false.
        /// </summary>
        public static bool SaveSymbolRecord(int id)
        {
            if (id < 1)
                return false;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            string query;
            MySqlParameter ownerParameter = null;
            bool saved = false;
            int rows = 0;

            // Users who pass the access check run a query without an owner filter. Everyone else
            // runs the second query, with an owner value from ComboBoxHelpers.ComputeChecksum
            // added as a parameter.
            if (BrokerAssignmentForm.IsAccessAllowed(836, 837))
            {
                query = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235216897, 'Ó', 4);
            }
            else
            {
                query = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235216942, 'A', 2);
                ownerParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219366, 'É', 3), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelpers.ComputeChecksum(268, 300)
                };
            }

            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (MySqlCommand cmd = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 0L, 1083098736), MySqlDbType.Int32) { Value = id });
                        if (ownerParameter != null)
                            cmd.Parameters.Add(ownerParameter);
                        rows = cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!saved)
                return false;
            return rows > 0;
        }

        /// <summary>
        /// The closed-connection check comes first, so an id below 1 returns true only while
        /// connected. Access-allowed users also get true without a query.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int id)
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;
            if (id < 1)
                return true;
            if (BrokerAssignmentForm.IsAccessAllowed(338, 339))
                return true;

            // Stays -1 when the query finds no row, so the result is false unless
            // UserInfo.SymbolManagerID is itself -1.
            int ownerID = -1;
            using (MySqlCommand cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('¿', 2, 1185773794, null), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 11L, 1083098741), MySqlDbType.Int32) { Value = id });
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                        ownerID = dr.GetInt32(0);
                    dr.Close();
                }
            }
            return ownerID == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Needs id of 1 or more, an open connection and the access check. As in SaveSymbolRecord,
        /// true means committed with at least one changed row.
        /// </summary>
        public static bool TryUpdateRecord(int id, int ownerID = -1)
        {
            if (id < 1)
                return false;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;
            if (!BrokerAssignmentForm.IsAccessAllowed(787, 786))
                return false;

            bool saved = false;
            int rows = 0;
            // An explicit ownerID of 1 or more wins. Any other value, including the default -1,
            // falls back to the ComputeChecksum result.
            int owner = ownerID >= 1 ? ownerID : ComboBoxHelpers.ComputeChecksum(54, 22);

            using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (MySqlCommand cmd = new MySqlCommand(MainForm2.DecodeString(null, 21, 1025424727, 2), AppSettings.ConnectionPrimary))
                    {
                        cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 1L, 1083098737), MySqlDbType.Int32) { Value = id });
                        cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219364, '\u0016', 1), MySqlDbType.Int32) { Value = owner });
                        rows = cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            if (!saved)
                return false;
            return rows > 0;
        }

        #endregion

        #region Private Methods

        private void SetSelectedId(int id)
        {
            this._BrokerCostsID = id;
        }

        /// <summary>
        /// Runs three setup commands on the SQLite file before reading. They sit outside the try,
        /// so a failure there reaches the caller, which is the constructor or the refresh button. A
        /// read failure is logged and may leave the list partly filled.
        /// </summary>
        private void FillT3GroupComboBox()
        {
            string databaseFile = Path.Combine(SymbolManager2.Editors.FormIBContractID.GetDataFolder(567, 595), SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682301, 19, 10, 7));

            using (SQLiteConnection conn = new SQLiteConnection(string.Format(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682285, 15, 4, 3), databaseFile)))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(MainForm2.DecodeString(null, 17, 1025424806, 1), conn))
                    cmd.ExecuteNonQuery();
                using (SQLiteCommand cmd = new SQLiteCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682186, 21, 10, 1), conn))
                    cmd.ExecuteNonQuery();
                using (SQLiteCommand cmd = new SQLiteCommand(DataFeedForm.DecodeString(8, 1L, 1083097525), conn))
                    cmd.ExecuteNonQuery();

                try
                {
                    int maxWidth = 0;
                    // BeginUpdate stops redraws while items are cleared and added. The finally
                    // block always pairs it with EndUpdate, even on a read error.
                    this.comboBoxT3Group.BeginUpdate();
                    this.comboBoxT3Group.Items.Clear();

                    using (SQLiteCommand cmd = new SQLiteCommand(MainForm2.DecodeString(null, 1, 1025424950, 2), conn))
                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            string text = dr.GetString(0);
                            this.comboBoxT3Group.Items.Add(text);
                            // Measures each item so the drop-down can be widened. If the combo box
                            // is 120 wide and the longest text measures 200, DropDownWidth becomes
                            // 200 plus the scroll bar width plus 8. If every text fits, it stays
                            // at the combo box's own width.
                            Size size = TextRenderer.MeasureText(text, this.Font);
                            maxWidth = Math.Max(maxWidth, size.Width);
                        }
                        dr.Close();
                    }

                    this.comboBoxT3Group.DropDownWidth = this.comboBoxT3Group.Width;
                    if (maxWidth > this.comboBoxT3Group.Width)
                        this.comboBoxT3Group.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFIWBank.Error(ex);
                }
                finally
                {
                    this.comboBoxT3Group.EndUpdate();
                    // Any refill resets the selection to the first item. Callers that want to keep
                    // the user's choice must restore it afterwards, as buttonUpdateT3Groups_Click
                    // does.
                    if (this.comboBoxT3Group.Items.Count > 0)
                        this.comboBoxT3Group.SelectedIndex = 0;
                }
                // Explicit close before the using block disposes the connection.
                conn.Close();
            }
        }

        /// <summary>
        /// Logs in to a new data feed without a login control. On failure it shows an error and
        /// leaves the list unchanged. On success it logs out, re-reads the list and reselects the
        /// earlier choice by text, falling back to the first item when that text is gone.
        /// </summary>
        private void buttonUpdateT3Groups_Click(object sender, EventArgs e)
        {
            object dataFeed = new global::Obbeno.Obbeno();
            if (!((IDataFeed)dataFeed).Login((LoginControl)null))
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText35(), SymbolManager2.Resources.Forms.Common.ResourceText41(), true, (IWin32Window)null);
                return;
            }

            ((IDataFeed)dataFeed).LogOut();
            string selected = this.GetT3Group();
            this.FillT3GroupComboBox();
            this.SetSelectedSecurityT3Group(selected);
        }

        private string GetT3Group()
        {
            // Null when nothing is selected. buttonOK_Click treats that the same as empty text.
            return this.comboBoxT3Group.SelectedItem as string;
        }

        private void SetSelectedSecurityT3Group(string t3Group)
        {
            // Null or empty text and text not in the list both leave the current selection
            // unchanged.
            if (string.IsNullOrEmpty(t3Group))
                return;

            int index = this.comboBoxT3Group.Items.IndexOf(t3Group);
            if (index >= 0)
                this.comboBoxT3Group.SelectedIndex = index;
        }

        /// <summary>
        /// Loads the stored values for an existing record. The first query, keyed by security and a
        /// ComputeChecksum value, may supply the package. The second, keyed by record id, supplies
        /// the group text and a fallback package.
        /// </summary>
        private void ShowBrokerCosts()
        {
            if (this.GetSelectedId() < 1)
                return;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            this._PackageID = -1;
            using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682728, 11, 8, 4), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 4L, 1083098794), MySqlDbType.Int32) { Value = this._SecurityID });
                cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219367, ';', 2), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(308, 276) });
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                        this._PackageID = dr.GetInt32(0);
                    dr.Close();
                }
            }

            using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682823, 9, 25, 0), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 4L, 1083098741), MySqlDbType.Int32) { Value = this.GetSelectedId() });
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        this.SetSelectedSecurityT3Group(dr.GetString(0));
                        // Column 1 is used only when the first query found nothing. If the first
                        // query yields 7 and column 1 holds 3, package 7 is selected; with no
                        // first row, 3 is selected.
                        if (this._PackageID < 0)
                            this._PackageID = dr.GetInt32(1);
                        // The package is selected only when the second query returns a row, so a
                        // package found by the first query alone is kept in _PackageID but not
                        // shown.
                        ComboBoxHelpers.SelectItemByValue(this.comboBoxPackageID, this._PackageID);
                    }
                    dr.Close();
                }
            }
        }

        #region BUTTON_OK and BUTTON_CANCEL
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both guards return silently and leave the dialog open.
            if (this._SecurityID < 1)
                return;
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            if (!this._NewSecurity)
            {
                // An existing security needs a group, so focus moves to the combo box instead of
                // saving.
                if (string.IsNullOrEmpty(this.GetT3Group()))
                {
                    this.comboBoxT3Group.Focus();
                    return;
                }

                bool saved = false;
                // Kept because InsertSecurity overwrites _BrokerCostsID before
                // InsertDataFeedRecords can still fail. It also tells, after commit, whether this
                // save created the record.
                int previousId = this.GetSelectedId();
                using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        if (this.GetSelectedId() < 1)
                        {
                            this.InsertSecurity();
                        }
                        else
                        {
                            this.UpdateSecurity();
                        }
                        // Runs after the insert or update, inside the same transaction, so a
                        // failure there also undoes the record change.
                        this.InsertDataFeedRecords();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // Restoring the old id makes a retry insert again rather than update a row
                        // that was rolled back.
                        this.SetSelectedId(previousId);
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                    }
                }

                if (!saved)
                    return;

                // Registers the record in the grid only when this save created it, using the id
                // set by InsertSecurity.
                if (previousId < 1)
                    BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.T3, this._SecurityID, this.GetSelectedId());

                // Files are deleted only after a successful commit, so a rolled-back save leaves
                // the cache as it was.
                this.DeleteSecurityFiles();
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // New-security path. With no valid package selected, OK does nothing.
            int packageID = ComboBoxHelpers.GetSelectedValue(this.comboBoxPackageID);
            if (packageID < 1)
                return;

            // An unchanged package writes nothing and still closes with OK. For example, if 7 was
            // loaded and 7 is still selected, no command runs.
            if (packageID != this._PackageID)
            {
                bool saved = false;
                using (POTransaction transaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // Both commands share one transaction. The first uses a ComputeChecksum
                        // owner value. The second stores the security, the current user's
                        // SymbolManagerID and the chosen package, so either both apply or neither
                        // does.
                        using (MySqlCommand cmd = new MySqlCommand(DataFeedForm.DecodeString(4, 8L, 1083100919), AppSettings.ConnectionPrimary))
                        {
                            cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 4L, 1083098789), MySqlDbType.Int32) { Value = this._SecurityID });
                            cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219364, 'u', 1), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(652, 684) });
                            cmd.ExecuteNonQuery();
                        }

                        using (MySqlCommand cmd = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329797887, '\u0019', 5), AppSettings.ConnectionPrimary))
                        {
                            cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 4L, 1083098798), MySqlDbType.Int32) { Value = this._SecurityID });
                            cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219362, '´', 7), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                            cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 4, 1025423540, 5), MySqlDbType.Int32) { Value = packageID });
                            cmd.ExecuteNonQuery();
                        }

                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ex);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                    }
                }

                if (!saved)
                    return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Must run inside the caller's transaction. It writes the current group text and selected
        /// package, then adopts the new row id, casting the long LastInsertedId to int.
        /// </summary>
        private void InsertSecurity()
        {
            using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217030, 'r', 0), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219364, 'M', 1), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(324, 356) });
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 11L, 1083098796), MySqlDbType.Int32) { Value = this._SecurityID });
                cmd.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString(':', 7, 1185773602, null), MySqlDbType.MediumText) { Value = this.GetT3Group() });
                cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 22, 1025423539, 2), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(this.comboBoxPackageID) });
                cmd.ExecuteNonQuery();
                this.SetSelectedId((int)cmd.LastInsertedId);
            }
        }

        /// <summary>
        /// Updates the row for the current record id with the selected group text and package. It
        /// runs inside the caller's transaction, and exceptions go up to its rollback.
        /// </summary>
        private void UpdateSecurity()
        {
            using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(5, 11, null, 62028447), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 14L, 1083098742), MySqlDbType.Int32) { Value = this.GetSelectedId() });
                cmd.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString('\u0094', 5, 1185773600, null), MySqlDbType.MediumText) { Value = this.GetT3Group() });
                cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 18, 1025423537, 0), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(this.comboBoxPackageID) });
                cmd.ExecuteNonQuery();
            }
        }

        private void InsertDataFeedRecords()
        {
            // The as-cast yields null for any collection other than HashSet<int>. That, or an
            // empty set, means no rows are written.
            HashSet<int> ids = ColumnGridPanel.LoadExistingIds(this._SecurityID) as HashSet<int>;
            if (ids == null || ids.Count < 1)
                return;

            // One command is built once and reused. Only the id parameter changes per row, so
            // every row shares the same fixed values and the single DateTime.UtcNow taken before
            // the loop.
            using (MySqlCommand cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('Ý', 2, 1185775196, null), AppSettings.ConnectionPrimary))
            {
                MySqlParameter idParameter = new MySqlParameter(MainForm2.DecodeString(null, 1, 1025423367, 5), MySqlDbType.Int32);
                cmd.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString('e', 1, 1185775336, null), MySqlDbType.String) { Value = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219116, 'n', 1) });
                cmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796022, '+', 4), MySqlDbType.String) { Value = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220493, '+', 5) });
                cmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796027, '\u008C', 4), MySqlDbType.DateTime) { Value = DateTime.UtcNow });
                cmd.Parameters.Add(idParameter);

                foreach (int id in ids)
                {
                    idParameter.Value = id;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Needs a connected data feed. If none is found, the connect dialog is shown modally and
        /// the lookup is repeated. A second miss shows an error and stops.
        /// </summary>
        private void buttonFuturesChain_Click(object sender, EventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            IDataFeed dataFeed;
            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219116, '"', 1), out dataFeed))
                dataFeed = null;

            if (dataFeed == null)
            {
                using (SymbolManager2.Forms.FrmConnectDataFeed form = new SymbolManager2.Forms.FrmConnectDataFeed())
                    form.ShowDialog();
            }

            if (!DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219116, 'É', 1), out dataFeed))
                dataFeed = null;

            if (dataFeed == null)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText24(), true, (IWin32Window)null);
                return;
            }

            // Uses the current combo box choices, which may differ from what is saved.
            FuturesSymbol futuresSymbol = new FuturesSymbol()
            {
                BrokerCostsID = ComboBoxHelpers.GetSelectedValue(this.comboBoxPackageID),
                T3_Group = this.GetT3Group()
            };

            // Stays -1, and the futures symbol keeps its defaults, when the query finds no row for
            // this security.
            int symbolManagerID = -1;
            using (MySqlCommand cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('ý', 7, 1185773612, null), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 7L, 1083098737), MySqlDbType.Int32) { Value = this._SecurityID });
                using (MySqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        symbolManagerID = dr.GetInt32(2);
                        futuresSymbol.PointValue = dr.GetDouble(3);
                        futuresSymbol.LotSize = dr.GetDouble(4);
                        futuresSymbol.TickID = dr.GetInt32(7);
                    }
                    dr.Close();
                }
            }

            List<BrokerOrderParameters> accounts = dataFeed.GetAllAccounts();
            // Passes the first account, or null when the feed returns no list or an empty one.
            BrokerOrderParameters account = accounts == null ? null : accounts.FirstOrDefault();
            SymbolSelection symbolSelection = dataFeed.GetSymbolSelectionFromSymbolManagerID(symbolManagerID, account);
            if (symbolSelection == null)
            {
                beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText28(), true, (IWin32Window)null);
                return;
            }

            // FuturesData is replaced so it holds only this one symbol.
            if (symbolSelection.FuturesData == null)
                symbolSelection.FuturesData = new List<FuturesSymbol>();
            else
                symbolSelection.FuturesData.Clear();
            symbolSelection.FuturesData.Add(futuresSymbol);
            // Disabling the button prevents a second concurrent lookup. It is re-enabled only in
            // the continuation.
            this.buttonFuturesChain.Enabled = false;

            this.Cursor = Cursors.WaitCursor;
            IList<SymbolSelection> futuresChain = null;
            Task.Run(() =>
            {
                // Runs on a thread pool thread. The captured local is read by the continuation
                // only after the task ends.
                futuresChain = dataFeed.GetFuturesChain(symbolSelection, true);
            }).ContinueWith(task =>
            {
                if (this.IsDisposed || this.Disposing)
                    return;

                // The continuation is not on the UI thread, so the control changes and dialogs are
                // marshalled through Invoke.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.buttonFuturesChain.Enabled = true;
                    this.Cursor = Cursors.Default;
                    if (futuresChain == null)
                    {
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText28(), true, (IWin32Window)null);
                        return;
                    }

                    using (SymbolGridForm form = new SymbolGridForm(futuresChain))
                        form.ShowDialog();
                }));
            });
        }

        /// <summary>
        /// Uses the full-list mode, so every id the query returns for this security is removed, not
        /// only the security's own file.
        /// </summary>
        private void DeleteSecurityFiles()
        {
            DeleteFilesForIds(this._SecurityID, false);
        }

        #endregion

        /// <summary>
        /// Disposes designer-owned components and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout that places controls on the table grid by column and row.
        /// Cancel closes through its DialogResult with no handler, while OK has none, so
        /// buttonOK_Click sets DialogResult itself and stays open when it returns early.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BrokerSymbolForm));
            this.panelEx = new PanelEx();
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.labelSecurityName = new Label();
            this.buttonOK = new ButtonX();
            this.buttonCancel = new ButtonX();
            this.labelT3Group = new Label();
            this.labelPackageID = new Label();
            this.comboBoxPackageID = new ComboBoxEx();
            this.buttonUpdateT3Groups = new ButtonX();
            this.comboBoxT3Group = new ComboBoxEx();
            this.buttonFuturesChain = new ButtonX();
            this.panelEx.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayoutPanel);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, BrokerCostsWizardForm.DecodeString(1329797747, '\u001F', 4));
            this.panelEx.Text = BrokerCostsWizardForm.DecodeString(1329797745, 'Ò', 6);
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, SymbolManager2.DataManagerExt.ResolveText(6, 0, null, 62028843));
            this.tableLayoutPanel.Controls.Add(this.labelSecurityName, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonOK, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 4, 6);
            this.tableLayoutPanel.Controls.Add(this.labelT3Group, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelPackageID, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.comboBoxPackageID, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.buttonUpdateT3Groups, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.comboBoxT3Group, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonFuturesChain, 1, 6);
            this.tableLayoutPanel.Text = SymbolManager2.DataManagerExt.ResolveText(8, 13, null, 62028837);
            // 
            // labelSecurityName
            // 
            resources.ApplyResources(this.labelSecurityName, SymbolManager2.DataManagerExt.ResolveText(3, 6, null, 62028823));
            this.tableLayoutPanel.SetColumnSpan(this.labelSecurityName, 4);
            this.labelSecurityName.Text = SymbolManager2.DataManagerExt.ResolveText(7, 14, null, 62028819);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOK, DataFeedForm.DecodeString(6, 10L, 1083098444));
            this.buttonOK.Text = DataFeedForm.DecodeString(2, 11L, 1083098440);
            this.buttonOK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, BrokerCostsWizardForm.DecodeString(1329795979, 'Ï', 6));
            this.buttonCancel.Text = BrokerCostsWizardForm.DecodeString(1329795973, 'L', 8);
            this.buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelT3Group
            // 
            resources.ApplyResources(this.labelT3Group, SymbolManager2.DataManagerExt.ResolveText(1, 6, null, 62027886));
            this.tableLayoutPanel.SetColumnSpan(this.labelT3Group, 2);
            this.labelT3Group.Text = SymbolManager2.DataManagerExt.ResolveText(5, 2, null, 62027882);
            // 
            // labelPackageID
            // 
            resources.ApplyResources(this.labelPackageID, SymbolManager2.DataManagerExt.ResolveText(5, 2, null, 62027885));
            this.tableLayoutPanel.SetColumnSpan(this.labelPackageID, 2);
            this.labelPackageID.Text = SymbolManager2.DataManagerExt.ResolveText(7, 14, null, 62027887);
            // 
            // comboBoxPackageID
            // 
            this.tableLayoutPanel.SetColumnSpan(this.comboBoxPackageID, 2);
            this.comboBoxPackageID.DisplayMember = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219243, 'Ã', 1);
            resources.ApplyResources(this.comboBoxPackageID, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220415, '-', 5));
            this.comboBoxPackageID.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxPackageID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPackageID.FormattingEnabled = true;
            this.comboBoxPackageID.Name = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220411, '\u0088', 1);
            this.comboBoxPackageID.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonUpdateT3Groups
            // 
            this.buttonUpdateT3Groups.AccessibleRole = AccessibleRole.PushButton;
            this.tableLayoutPanel.SetColumnSpan(this.buttonUpdateT3Groups, 2);
            resources.ApplyResources(this.buttonUpdateT3Groups, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220399, '\u0013', 8));
            this.buttonUpdateT3Groups.Name = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220391, '«', 0);
            this.buttonUpdateT3Groups.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonUpdateT3Groups.Click += new EventHandler(this.buttonUpdateT3Groups_Click);
            // 
            // comboBoxT3Group
            // 
            this.tableLayoutPanel.SetColumnSpan(this.comboBoxT3Group, 2);
            this.comboBoxT3Group.DisplayMember = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219243, '2', 1);
            resources.ApplyResources(this.comboBoxT3Group, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220403, '\u009B', 2));
            this.comboBoxT3Group.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxT3Group.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxT3Group.FormattingEnabled = true;
            this.comboBoxT3Group.Name = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220402, '\u0014', 3);
            this.comboBoxT3Group.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonFuturesChain
            // 
            this.buttonFuturesChain.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonFuturesChain, DataFeedForm.DecodeString(2, 4L, 1083098048));
            this.buttonFuturesChain.Name = DataFeedForm.DecodeString(8, 7L, 1083098058);
            this.buttonFuturesChain.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonFuturesChain.Click += new EventHandler(this.buttonFuturesChain_Click);
            // 
            // BrokerSymbolForm
            // 
            resources.ApplyResources(this, DataFeedForm.DecodeString(4, 8L, 1083098746));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ComboBoxHelpers.GetCachedString('È', 8, 1185773789, null);
            this.panelEx.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
