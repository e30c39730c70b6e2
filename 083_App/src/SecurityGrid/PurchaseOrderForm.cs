/*
 * A dialog that edits one wallet row in walletsdictionary for a given broker and the current user,
 * plus static helpers that delete a wallet, check its owner, or reassign its owner. The
 * constructor fills the trader combo, then Initialize loads the stored name and picks the trader,
 * preferring the user's row in walletbrokerview over the wallet's own trader_id. On OK, the normal
 * mode inserts or updates the wallet and writes a lastupdates row in one transaction. The extended
 * mode leaves the wallet row alone and only replaces the user's walletbrokerview row when the
 * chosen trader differs from the loaded one. All database work goes through
 * ConnectionHolder.Connection2 and is skipped when that connection is absent or not open.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using calneVo;
using zalneBex;
using beeUI;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal sealed class PurchaseOrderForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Below 1 means the wallet is not saved yet. InsertWallets replaces it with the new key,
        /// and a failed save restores the earlier value.
        /// </summary>
        private int _walletID = -1;
        private int _brokerID = -1;
        /// <summary>
        /// The trader shown when the form opened. The extended OK path compares the selection
        /// against it to decide whether anything must be written.
        /// </summary>
        private int _initialDefaultTraderID = -1;
        /// <summary>
        /// Selects the trader-only mode of OnButtonClick and disables the name box.
        /// </summary>
        private bool _extended;

        private System.ComponentModel.IContainer components;
        private PanelEx _contentPanel;
        private beeTableLayoutPanel _fieldsTable;
        private Label _headerLabel;
        private Label _nameLabel;
        private Label _traderLabel;
        private TextBoxX _nameBox;
        private ComboBoxEx _traderCombo;
        private ButtonX _okButton;
        private ButtonX _cancelButton;

        /// <summary>
        /// After a successful insert this returns the new database key; after a failed insert it
        /// returns the id passed to the constructor.
        /// </summary>
        public int CurrentId
        {
            get
            {
                return _walletID;
            }
        }

        public PurchaseOrderForm(int walletID, int brokerID, string name, bool extended)
        {
            InitializeComponent();

            this.Icon = new System.Drawing.Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Images.Forms.WalletInfoForm.ico"));

            _headerLabel.Text = name;

            _walletID = walletID;
            _brokerID = brokerID;

            _nameBox.Text = string.Empty;

            // Must run before Initialize, because Initialize selects a combo item by value and can
            // only find items already loaded.
            ComboBoxHelper.FillFromDatabase(_traderCombo);

            Initialize();

            _extended = extended;
            _nameBox.Enabled = !extended;
        }

        /// <summary>
        /// Returns without loading for an unsaved wallet (id below 1), leaving the name empty and
        /// the combo as filled. For a saved wallet it reads the user's trader override first and
        /// falls back to the wallet's trader_id. For example, an override of 7 and a stored
        /// trader_id of 3 select 7.
        /// </summary>
        private void Initialize()
        {
            MySqlDataReader reader = null;

            if (_walletID < 1)
                return;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            _initialDefaultTraderID = -1;

            using (MySqlCommand command = new MySqlCommand("SELECT dic_trader_id FROM walletbrokerview WHERE dic_broker_id = @broker_id AND userid = @user_id", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@broker_id", MySqlDbType.Int32)).Value = _brokerID;
                command.Parameters.Add(new MySqlParameter("@user_id", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;

                using (MySqlDataReader traderReader = command.ExecuteReader())
                {
                    // Only the first matching row is used.
                    if (traderReader.Read())
                        _initialDefaultTraderID = traderReader.GetInt32(0);
                    traderReader.Close();
                }
            }

            try
            {
                using (MySqlCommand command = new MySqlCommand("SELECT wallet_descr, trader_id FROM walletsdictionary WHERE id = @wallet_id", ConnectionHolder.Connection2))
                {
                    command.Parameters.Add(new MySqlParameter("@wallet_id", MySqlDbType.Int32)).Value = _walletID;

                    reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        _nameBox.Text = reader.GetString(0);

                        // The stored trader_id is used only when no override row was found.
                        if (_initialDefaultTraderID < 0)
                            _initialDefaultTraderID = reader.GetInt32(1);

                        // Runs only when the wallet row exists, so a missing wallet leaves both
                        // the name and the combo untouched.
                        ComboBoxHelper.SelectItemByValue(_traderCombo, _initialDefaultTraderID);
                    }
                    reader.Close();
                }
            }
            finally
            {
                // The reader is not in a using block, so it is disposed here; if ExecuteReader
                // threw, it is still null and nothing is disposed.
                if (reader is MySqlDataReader)
                    reader.Dispose();
            }
        }

        /// <summary>
        /// Handles the OK button. Every early return leaves the dialog open without setting
        /// DialogResult.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            if (_brokerID < 1)
                return;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            if (!_extended)
            {
                // An empty name saves nothing and moves focus back to the name box.
                if (string.IsNullOrEmpty(_nameBox.Text))
                {
                    _nameBox.Focus();
                    return;
                }

                bool saved = false;
                // Kept so a rollback can undo the key InsertWallets may already have stored, and
                // so the grid entry is added only for a wallet that was new.
                int originalWalletID = _walletID;

                using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // An id below 1 means a new entry. InsertWallets sets _walletID to the new
                        // key, which the AddSecurityEntry call after the commit uses.
                        if (_walletID < 1)
                        {
                            InsertWallets();
                        }
                        else
                        {
                            UpdateWallets();
                        }

                        // Runs inside the same transaction, so the change marker and the wallet
                        // change commit or roll back together.
                        WriteUpdateLog();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception exc)
                    {
                        transaction.Rollback();
                        _walletID = originalWalletID;
                        Logger.SymbolManager.Error(exc);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.OTMOP_CW, string.Format(SymbolManager2.Resources.NewSecurities.Common.WalletInfoFormDatabaseSaveError, exc.ExtendedMessage(-1)), true, null);
                    }
                }

                if (saved)
                {
                    // The grid entry is added after the transaction is disposed and only when a
                    // new row was inserted. An edit of an existing wallet just closes the dialog.
                    if (originalWalletID < 1)
                        BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, _brokerID, _walletID);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                return;
            }

            int traderID = ComboBoxHelper.GetSelectedValue(_traderCombo);

            // A selected value below 1 means no usable trader, so nothing is saved.
            if (traderID < 1)
                return;

            // An unchanged trader skips the database. For example, with an initial trader of 5 and
            // a selected trader of 5, the dialog closes with OK and nothing is written.
            if (traderID != _initialDefaultTraderID)
            {
                bool updateSourceFlag = false;

                using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // The delete removes every override row for this broker and user, so after
                        // the following insert the new row is the only one Initialize can read.
                        UpdateUserWallets(UserInfo.SymbolManagerID);
                        UpdateWalletTraderID(traderID);

                        transaction.Commit();
                        updateSourceFlag = true;
                    }
                    catch (Exception exc)
                    {
                        transaction.Rollback();
                        Logger.SymbolManager.Error(exc);
                        beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.OTMOP_CW, string.Format(SymbolManager2.Resources.NewSecurities.Common.WalletInfoFormDatabaseSaveError, exc.ExtendedMessage(-1)), true, null);
                    }
                }

                if (!updateSourceFlag)
                    return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Overwrites the name and trader of the row with _walletID. If no row has that id, the
        /// update matches nothing and raises no error.
        /// </summary>
        private void UpdateWallets()
        {
            using (MySqlCommand command = new MySqlCommand("UPDATE walletsdictionary SET trader_id = @defaulttrader_id, wallet_descr = @wallet_description WHERE id = @wallet_id", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@defaulttrader_id", MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(_traderCombo);
                command.Parameters.Add(new MySqlParameter("@wallet_description", MySqlDbType.String)).Value = _nameBox.Text;
                command.Parameters.Add(new MySqlParameter("@wallet_id", MySqlDbType.Int32)).Value = _walletID;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates a row owned by the current user under _brokerID.
        /// </summary>
        private void InsertWallets()
        {
            using (MySqlCommand command = new MySqlCommand("INSERT INTO walletsdictionary(userid, broker_id, wallet_descr, trader_id) VALUES(@user_id, @broker_id, @Description, @trader_id)", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@user_id", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(new MySqlParameter("@broker_id", MySqlDbType.Int32)).Value = _brokerID;
                command.Parameters.Add(new MySqlParameter("@Description", MySqlDbType.String)).Value = _nameBox.Text;
                command.Parameters.Add(new MySqlParameter("@trader_id", MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(_traderCombo);

                command.ExecuteNonQuery();

                // LastInsertedId is a long and is narrowed to int. The key is stored before the
                // commit, which is why the caller restores _walletID on failure.
                _walletID = (int)command.LastInsertedId;
            }
        }

        /// <summary>
        /// Adds a change marker with fixed table and type strings, the broker id, and the current
        /// UTC time.
        /// </summary>
        private void WriteUpdateLog()
        {
            using (MySqlCommand command = new MySqlCommand("INSERT INTO lastupdates(table_name, update_type, broker_id, update_time) VALUES(@table_name, @update_type, @broker_id, @update_time)", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@table_name", MySqlDbType.String)).Value = "walletsdictionary";
                command.Parameters.Add(new MySqlParameter("@update_type", MySqlDbType.String)).Value = "wallet";
                command.Parameters.Add(new MySqlParameter("@broker_id", MySqlDbType.Int32)).Value = _brokerID;
                command.Parameters.Add(new MySqlParameter("@update_time", MySqlDbType.DateTime)).Value = DateTime.UtcNow;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts the override without checking for an existing row. It relies on
        /// UpdateUserWallets having deleted any earlier row in the same transaction.
        /// </summary>
        private void UpdateWalletTraderID(int traderID)
        {
            using (MySqlCommand command = new MySqlCommand("INSERT INTO walletbrokerview(dic_broker_id, userid, dic_trader_id) VALUES(@broker_id, @user_id, @trader_id)", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@broker_id", MySqlDbType.Int32)).Value = _brokerID;
                command.Parameters.Add(new MySqlParameter("@user_id", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(new MySqlParameter("@trader_id", MySqlDbType.Int32)).Value = traderID;

                command.ExecuteNonQuery();
            }
        }

        private void UpdateUserWallets(int userID)
        {
            using (MySqlCommand command = new MySqlCommand("DELETE FROM walletbrokerview WHERE dic_broker_id=@broker_id AND userid=@user_id", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@broker_id", MySqlDbType.Int32)).Value = _brokerID;
                command.Parameters.Add(new MySqlParameter("@user_id", MySqlDbType.Int32)).Value = userID;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes a wallet. An administrator deletes by id alone, while anyone else deletes only a
        /// row they own. Errors are rolled back and logged without a dialog. The result is true
        /// only if the commit succeeded and at least one row was removed. For example, a
        /// non-administrator passing another user's wallet id removes 0 rows and gets false.
        /// </summary>
        public static bool ExecuteInsertTransaction(int walletID)
        {
            if (walletID < 1)
                return false;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            string sql;
            MySqlParameter userParameter = null;
            bool committed = false;
            int affected = 0;

            if (FlagHelper.IsAdministrator())
            {
                sql = "DELETE FROM walletsdictionary WHERE id=@wallet_id";
            }
            else
            {
                sql = "DELETE FROM walletsdictionary WHERE userid=@user_id AND id=@wallet_id";
                // The parameter is built only for the non-administrator query, because the
                // administrator query has no @user_id placeholder.
                userParameter = new MySqlParameter("@user_id", MySqlDbType.Int32);
                userParameter.Value = UserInfo.SymbolManagerID;
            }

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter("@wallet_id", MySqlDbType.Int32)).Value = walletID;

                        if (userParameter != null)
                            command.Parameters.Add(userParameter);

                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception exc)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(exc);
                }
            }

            if (!committed)
                return false;

            return affected > 0;
        }

        /// <summary>
        /// The checks run in this order: a closed connection gives false even for an unsaved
        /// wallet, an id below 1 counts as owned, and an administrator owns everything. Otherwise
        /// the stored userid is compared with the current user.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int walletID)
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            if (walletID < 1)
                return true;

            if (FlagHelper.IsAdministrator())
                return true;

            int ownerID = -1;

            using (MySqlCommand command = new MySqlCommand("SELECT userid FROM walletsdictionary WHERE id = @wallet_id", ConnectionHolder.Connection2))
            {
                command.Parameters.Add(new MySqlParameter("@wallet_id", MySqlDbType.Int32)).Value = walletID;

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // If no row matches, ownerID stays at -1 for the comparison.
                    if (reader.Read())
                        ownerID = reader.GetInt32(0);
                    reader.Close();
                }
            }

            return ownerID == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Lets only an administrator move a wallet to another owner. A userID below 1 assigns the
        /// current user, so calling this with 8 alone gives wallet 8 to the calling administrator.
        /// The result is true only if the commit succeeded and ExecuteNonQuery reported at least
        /// one row.
        /// </summary>
        public static bool ExecuteUpdateTransaction(int walletID, int userID = -1)
        {
            if (walletID < 1)
                return false;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            if (!FlagHelper.IsAdministrator())
                return false;

            bool committed = false;
            int affected = 0;

            int ownerID = userID < 1 ? UserInfo.SymbolManagerID : userID;

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand("UPDATE walletsdictionary SET userid = @user_id WHERE id = @wallet_id", ConnectionHolder.Connection2))
                    {
                        command.Parameters.Add(new MySqlParameter("@wallet_id", MySqlDbType.Int32)).Value = walletID;
                        command.Parameters.Add(new MySqlParameter("@user_id", MySqlDbType.Int32)).Value = ownerID;

                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception exc)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(exc);
                }
            }

            if (!committed)
                return false;

            return affected > 0;
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources. Only the OK button is wired to OnButtonClick; the
        /// Cancel button closes the dialog through its DialogResult without running any handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseOrderForm));
            _contentPanel = new PanelEx();
            _fieldsTable = new beeTableLayoutPanel();
            _headerLabel = new Label();
            _nameLabel = new Label();
            _traderLabel = new Label();
            _nameBox = new TextBoxX();
            _traderCombo = new ComboBoxEx();
            _okButton = new ButtonX();
            _cancelButton = new ButtonX();
            _contentPanel.SuspendLayout();
            _fieldsTable.SuspendLayout();
            SuspendLayout();

            // 
            // _contentPanel
            // 
            _contentPanel.CanvasColor = System.Drawing.Color.Empty;
            _contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _contentPanel.Controls.Add(_fieldsTable);
            _contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(_contentPanel, "_contentPanel");
            _contentPanel.Name = "_contentPanel";
            _contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            _contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _contentPanel.Style.Border = eBorderType.SingleLine;
            _contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _contentPanel.Style.GradientAngle = 90;

            // 
            // _fieldsTable
            // 
            resources.ApplyResources(_fieldsTable, "_fieldsTable");
            _fieldsTable.Controls.Add(_headerLabel, 1, 1);
            _fieldsTable.Controls.Add(_nameLabel, 1, 2);
            _fieldsTable.Controls.Add(_traderLabel, 1, 3);
            _fieldsTable.Controls.Add(_nameBox, 2, 2);
            _fieldsTable.Controls.Add(_traderCombo, 2, 3);
            _fieldsTable.Controls.Add(_okButton, 2, 5);
            _fieldsTable.Controls.Add(_cancelButton, 3, 5);
            _fieldsTable.Name = "_fieldsTable";

            // 
            // _headerLabel
            // 
            resources.ApplyResources(_headerLabel, "_headerLabel");
            _fieldsTable.SetColumnSpan(_headerLabel, 3);
            _headerLabel.Name = "_headerLabel";

            // 
            // _nameLabel
            // 
            resources.ApplyResources(_nameLabel, "nameLabel");
            _nameLabel.Name = "nameLabel";

            // 
            // _traderLabel
            // 
            resources.ApplyResources(_traderLabel, "traderLabel");
            _traderLabel.Name = "traderLabel";

            // 
            // _nameBox
            // 
            this._nameBox.Border.Class = "TextBoxBorder";
            this._nameBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _fieldsTable.SetColumnSpan(_nameBox, 2);
            resources.ApplyResources(_nameBox, "_nameBox");
            this._nameBox.Name = "_nameBox";
            this._nameBox.PreventEnterBeep = true;

            // 
            // _traderCombo
            // 
            _fieldsTable.SetColumnSpan(_traderCombo, 2);
            _traderCombo.DisplayMember = "Text";
            resources.ApplyResources(_traderCombo, "traderCombo");
            _traderCombo.DrawMode = DrawMode.OwnerDrawFixed;
            _traderCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _traderCombo.FormattingEnabled = true;
            _traderCombo.Name = "traderCombo";
            _traderCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // 
            // _okButton
            // 
            _okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_okButton, "_okButton");
            _okButton.Name = "_okButton";
            _okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            _okButton.Click += new EventHandler(OnButtonClick);

            // 
            // _cancelButton
            // 
            _cancelButton.AccessibleRole = AccessibleRole.PushButton;
            _cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(_cancelButton, "_cancelButton");
            _cancelButton.Name = "_cancelButton";
            _cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // 
            // WalletInfoForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_contentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WalletInfoForm";
            this._contentPanel.ResumeLayout(false);
            this._fieldsTable.ResumeLayout(false);
            this._fieldsTable.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
