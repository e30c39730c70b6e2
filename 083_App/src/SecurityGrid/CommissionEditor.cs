/*
 * A dialog edits one broker for the item in controls.Index, or, in category-only mode, just the
 * broker's category link for the current administrator. The constructor fills the category combo
 * box, then LoadBroker reads the per-administrator category link and the broker's name and default
 * category to fill the controls. OnSaveClick takes one of two paths based on controls.IsEnabled:
 * it writes the broker row plus a metadata row in one transaction, or it replaces the
 * fv_brokersxcat link with the selected category. recordId holds the broker key across these calls
 * and becomes the new key after an insert. The static helpers run parameterized commands on the
 * shared ConnectionHolder.Connection2 and report success as a bool.
 */
using System;
using System.Windows.Forms;

namespace SecurityGrid
{
    internal sealed class CommissionEditor : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Class fields
        /// <summary>
        /// Values below 1 mean a new broker, so saving inserts instead of updating; the constructor
        /// sets it from brokerId.
        /// </summary>
        private int recordId = -1;
        /// <summary>
        /// Category loaded for the broker, compared with the combo selection in category-only mode
        /// so an unchanged choice skips the database; -1 means none was found.
        /// </summary>
        private int categoryId = -1;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Prohibited form events
        /// <summary>
        /// Designer components are released only when disposing is true, not on a finalizer pass;
        /// the base form is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region Form initialization
        /// <summary>
        /// Order matters here: InitializeComponent creates the controls used below, controls.Index
        /// must hold ciId before LoadBroker binds it, and the combo box must be filled before
        /// LoadBroker selects a value in it.
        /// </summary>
        public CommissionEditor(int brokerId, int ciId, String caption, bool categoryOnly) : base()
        {
            controls.Index = -1;
            InitializeComponent();
            Icon = new System.Drawing.Icon(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", ""));
            titleLabel.Text = caption;
            recordId = brokerId;
            controls.Index = ciId;
            controls.TextBox.Text = String.Empty;
            ComboBoxHelper.FillFromDatabase(controls.ComboBox);
            LoadBroker();
            // IsEnabled chooses the save path in OnSaveClick, and disabling the text box keeps the
            // name read-only in category-only mode.
            controls.IsEnabled = categoryOnly;
            controls.TextBox.Enabled = !categoryOnly;
        }
        #endregion
        #region Class methods
        /// <summary>
        /// After OK on a new broker this returns the key that InsertBroker assigned.
        /// </summary>
        public int RecordId
        {
            get { return recordId; }
        }

        /// <summary>
        /// Does nothing for a new broker (recordId below 1) or a closed connection, leaving the
        /// name empty and the combo unselected. The per-administrator link wins over the broker's
        /// own category. For example, if fv_brokersxcat holds 7 for this ciID and admin while
        /// fv_brokers has 3, 7 is selected. With no link row, 3 is used.
        /// </summary>
        private void LoadBroker()
        {
            if ((recordId >= 1) && (ConnectionHolder.Connection2 != null) && (ConnectionHolder.Connection2.State == System.Data.ConnectionState.Open))
            {
                // Reset so a value from an earlier call cannot block the fallback to the broker's
                // own category.
                categoryId = -1;
                using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT `brokerCatID` FROM `fv_brokersxcat` WHERE `ciID` = @ciID AND `admID` = @admID LIMIT 1", ConnectionHolder.Connection2))
                {
                    mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("ciID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = controls.Index });
                    mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("admID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                    using (var mySqlDataReader = mySqlCommand.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader)
                    {
                        if (mySqlDataReader.Read())
                            categoryId = mySqlDataReader.GetInt32(0);
                        mySqlDataReader.Close();
                    }
                }
                using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("SELECT `name`, `categoryID` FROM `fv_brokers` WHERE `brokerID` = @brokerID LIMIT 1", ConnectionHolder.Connection2))
                {
                    mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = recordId });
                    using (var mySqlDataReader = mySqlCommand.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader)
                    {
                        if (mySqlDataReader.Read())
                        {
                            controls.TextBox.Text = mySqlDataReader.GetString(0);
                            // Falls back to the broker row's category only when the first query
                            // found no link.
                            if (categoryId < 0)
                                categoryId = mySqlDataReader.GetInt32(1);
                        }
                        // Runs even when the broker row is missing, then selecting the linked
                        // category or -1.
                        ComboBoxHelper.SelectItemByValue(controls.ComboBox, categoryId);
                        mySqlDataReader.Close();
                    }
                }
            }
        }
        #region Events
        private void OnSaveClick(object sender, EventArgs e)
        {
            // Returns without a message when the index is below 1 or the connection is not open,
            // so the dialog stays open.
            if ((controls.Index < 1) || (ConnectionHolder.Connection2 == null) || (ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open))
                return;
            if (!controls.IsEnabled)
            {
                // A name of only whitespace is rejected and focus goes back to the text box.
                if (controls.TextBox.Text.Trim() == string.Empty)
                {
                    controls.TextBox.Focus();
                    return;
                }
                bool saved = false;
                // Kept so a rollback can undo the key that InsertBroker already wrote, and so the
                // code after the commit can tell an insert from an update.
                int previousRecordId = recordId;
                using (var transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
                {
                    try
                    {
                        // InsertBroker sets recordId to the new key, which the entry added after
                        // the commit links to.
                        if (recordId < 1)
                        {
                            InsertBroker();
                        }
                        else
                            UpdateBroker();
                        // Runs in the same transaction, so a failure here also rolls back the
                        // broker insert or update.
                        SaveMetadata();
                        transaction.Commit();
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // Without this, a failed insert would leave recordId pointing at a key
                        // that the rollback removed.
                        recordId = previousRecordId;
                        zalneBex.Logger.SymbolManager.Error(ex);
                        // The dialog stays open after the error so the user can retry.
                        beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႤႷႷ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႷႣ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                    }
                }
                // These side effects run only after a successful commit and outside the
                // transaction, so their failure cannot undo the saved rows.
                if (saved)
                {
                    // An update leaves the grid entries unchanged.
                    if (previousRecordId < 1)
                        BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.T3, controls.Index, recordId);
                    // Cache and export files for this index are cleared after both inserts and
                    // updates.
                    FuturesSymbolForm.ClearCacheFiles(controls.Index, true);
                    BrokerSymbolForm.DeleteExportFiles(controls.Index, true);
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                int selectedCategoryId = ComboBoxHelper.GetSelectedValue(controls.ComboBox);	// Broker category
                // No valid category is selected, so the dialog stays open without saving.
                if (selectedCategoryId < 1)
                    return;
                // For example, with 7 loaded and 7 still selected, no write happens and the dialog
                // closes with OK.
                if (selectedCategoryId != categoryId)
                {
                    bool saved = false;
                    using (var transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
                    {
                        try
                        {
                            // Delete then insert replaces the link. Both commands share one
                            // transaction, so if the insert fails the rollback restores the old
                            // row. LIMIT 1 removes at most one existing row for this ciID and
                            // admin.
                            using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM `fv_brokersxcat` WHERE `ciID` = @ciID AND `admID` = @admID LIMIT 1", ConnectionHolder.Connection2))
                            {
                                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("ciID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = controls.Index });
                                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("admID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                                mySqlCommand.ExecuteNonQuery();
                            }
                            using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO `fv_brokersxcat` (`brokerCatID`, `admID`, `ciID`) VALUES (@brokerCatID, @admID, @ciID)", ConnectionHolder.Connection2))
                            {
                                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("ciID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = controls.Index });
                                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("admID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerCatID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = selectedCategoryId });
                                mySqlCommand.ExecuteNonQuery();
                            }
                            transaction.Commit();
                            saved = true;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            zalneBex.Logger.SymbolManager.Error(ex);
                            beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႤႷႷ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႷႣ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                        }
                    }
                    // A failed save keeps the dialog open; success falls through to close with OK.
                    if (!saved)
                        return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        #endregion
        #region Class methods
        /// <summary>
        /// Must run inside the caller's transaction, which restores recordId if a later step fails.
        /// The combo's selected value becomes the broker's category, and LastInsertedId (a long) is
        /// cast to int to become recordId.
        /// </summary>
        private void InsertBroker()
        {
            using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO `fv_brokers` (`ciID`, `admID`, `categoryID`, `name`) VALUES (@ciID, @admID, @categoryID, @brokerName)", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("ciID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = controls.Index });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("admID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerName", MySql.Data.MySqlClient.MySqlDbType.String) { Value = controls.TextBox.Text });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("categoryID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = ComboBoxHelper.GetSelectedValue(controls.ComboBox) });
                mySqlCommand.ExecuteNonQuery();
                recordId = (int)mySqlCommand.LastInsertedId;
            }
        }

        /// <summary>
        /// Affected rows are not checked, so a recordId with no matching row still counts as
        /// success to the caller.
        /// </summary>
        private void UpdateBroker()
        {
            using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("UPDATE `fv_brokers` SET `name` = @brokerName, `categoryID` = @categoryID WHERE `brokerID` = @brokerID LIMIT 1", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = recordId });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerName", MySql.Data.MySqlClient.MySqlDbType.String) { Value = controls.TextBox.Text });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("categoryID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = ComboBoxHelper.GetSelectedValue(controls.ComboBox) });
                mySqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds a new row, stamped with the current UTC time, for controls.Index on each
        /// broker-path save instead of updating an existing one.
        /// </summary>
        private void SaveMetadata()
        {
            using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO `fv_metadata_ci` (`ciID`, `brkID`, `notes`, `lastUpdate`) VALUES (@ciID, @brkID, @notes, @lastUpdate)", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brkID", MySql.Data.MySqlClient.MySqlDbType.String) { Value = "" });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("notes", MySql.Data.MySqlClient.MySqlDbType.String) { Value = "" });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("ciID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = controls.Index });
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("lastUpdate", MySql.Data.MySqlClient.MySqlDbType.DateTime) { Value = DateTime.UtcNow });
                mySqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns false for brokerId below 1, a closed connection, or an exception, which is
        /// logged and rolled back. It returns true only when the command commits and affects at
        /// least one row.
        /// </summary>
        public static bool TrySaveRecord(int brokerId)
        {
            if (brokerId < 1)
                return false;
            if ((ConnectionHolder.Connection2 == null) || (ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open))
                return false;
            string query;
            MySql.Data.MySqlClient.MySqlParameter ownerParameter = null;
            bool done = false;
            int affectedRows = 0;
            // The flag check decides whether the current user's admID is bound as a second
            // parameter; when it is true, only brokerID is bound.
            if (FlagHelper.ႷႳ(992, 984))
                query = "";
            else
            {
                query = "";
                ownerParameter = new MySql.Data.MySqlClient.MySqlParameter("admID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID };
            }
            using (var transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(query, ConnectionHolder.Connection2))
                    {
                        mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = brokerId });
                        if (ownerParameter != null)
                            mySqlCommand.Parameters.Add(ownerParameter);
                        // This count is only used if the commit below succeeds.
                        affectedRows = mySqlCommand.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }
            if (!done)
                return false;
            return affectedRows > 0;
        }

        /// <summary>
        /// Returns false for a closed connection or brokerId below 1. It returns true at once when
        /// the flag check passes, without querying. Otherwise it compares the first column of the
        /// first row with the current user's SymbolManagerID, and with no row ownerId stays -1.
        /// </summary>
        public static bool IsOwnedBy(int brokerId)
        {
            if ((ConnectionHolder.Connection2 == null) || (ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open))
                return false;
            if (brokerId < 1)
                return false;
            if (FlagHelper.ႷႳ(307, 267))
                return true;
            int ownerId = -1;
            using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("", ConnectionHolder.Connection2))
            {
                mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = brokerId });
                using (var mySqlDataReader = mySqlCommand.ExecuteReader())
                {
                    if (mySqlDataReader.Read())
                        ownerId = mySqlDataReader.GetInt32(0);
                    mySqlDataReader.Close();
                }
            }
            return ownerId == calneVo.UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Returns false unless the flag check passes. An ownerId below 1 (the default -1) falls
        /// back to the current user, so TrySaveLinks(5) binds the current SymbolManagerID while
        /// TrySaveLinks(5, 12) binds 12.
        /// </summary>
        public static bool TrySaveLinks(int brokerId, int ownerId = -1)
        {
            if (brokerId < 1)
                return false;
            if ((ConnectionHolder.Connection2 == null) || (ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open))
                return false;
            if (!FlagHelper.ႷႳ(623, 599))
                return false;
            bool done = false;
            int affectedRows = 0;
            int adminId = (ownerId < 1) ? calneVo.UserInfo.SymbolManagerID : ownerId;
            using (var transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (var mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand("", ConnectionHolder.Connection2))
                    {
                        mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("brokerID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = brokerId });
                        mySqlCommand.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("admID", MySql.Data.MySqlClient.MySqlDbType.Int32) { Value = adminId });
                        affectedRows = mySqlCommand.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }
            // Same rule as TrySaveRecord: true only for a committed command that affected at least
            // one row.
            if (!done)
                return false;
            return affectedRows > 0;
        }
        #endregion
        #endregion
        #region Class methods
        /// <summary>
        /// Creates every control that the constructor and the handlers use, so it must run before
        /// they touch controls. Layout is suspended while the children are added. The OK button is
        /// wired to OnSaveClick, and the Cancel button closes the form through its DialogResult of
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommissionEditor));
            controls.Panel = new DevComponents.DotNetBar.PanelEx();
            tableLayout = new beeUI.beeTableLayoutPanel();
            titleLabel = new Label();
            nameLabel = new Label();
            categoryLabel = new Label();
            controls.TextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            controls.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            controls.CancelButton = new DevComponents.DotNetBar.ButtonX();
            controls.Panel.SuspendLayout();
            tableLayout.SuspendLayout();
            SuspendLayout();
            // 
            // panelEx1
            // 
            controls.Panel.CanvasColor = System.Drawing.Color.Empty;
            controls.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.Panel.Controls.Add(tableLayout);
            controls.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(controls.Panel, "panelEx1");
            controls.Panel.Name = "panelEx1";
            controls.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            controls.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            controls.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            controls.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            controls.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            controls.Panel.Style.GradientAngle = 90;
            // 
            // IBContractID_OpenPosition
            // 
            resources.ApplyResources(tableLayout, "IBContractID_OpenPosition");
            tableLayout.Controls.Add(titleLabel, 1, 1);
            tableLayout.Controls.Add(nameLabel, 1, 2);
            tableLayout.Controls.Add(categoryLabel, 1, 3);
            tableLayout.Controls.Add(controls.TextBox, 2, 2);
            tableLayout.Controls.Add(controls.ComboBox, 2, 3);
            tableLayout.Controls.Add(controls.OkButton, 2, 5);
            tableLayout.Controls.Add(controls.CancelButton, 3, 5);
            tableLayout.Name = "IBContractID_OpenPosition";
            // 
            // IBContractID_Hint1
            // 
            resources.ApplyResources(titleLabel, "IBContractID_Hint1");
            tableLayout.SetColumnSpan(titleLabel, 3);
            titleLabel.Name = "IBContractID_Hint1";
            // 
            // IBContractID_Hint2
            // 
            resources.ApplyResources(nameLabel, "IBContractID_Hint2");
            nameLabel.Name = "IBContractID_Hint2";
            // 
            // IBContractID_Hint3
            // 
            resources.ApplyResources(categoryLabel, "IBContractID_Hint3");
            categoryLabel.Name = "IBContractID_Hint3";
            // 
            // brokerName
            // 
            controls.TextBox.Border.Class = "TextBoxBorder";
            controls.TextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableLayout.SetColumnSpan(controls.TextBox, 2);
            resources.ApplyResources(controls.TextBox, "brokerName");
            controls.TextBox.Name = "brokerName";
            controls.TextBox.PreventEnterBeep = true;
            // 
            // brokerCategory
            // 
            tableLayout.SetColumnSpan(controls.ComboBox, 2);
            controls.ComboBox.DisplayMember = "Text";
            resources.ApplyResources(controls.ComboBox, "brokerCategory");
            controls.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            controls.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            controls.ComboBox.FormattingEnabled = true;
            controls.ComboBox.Name = "brokerCategory";
            controls.ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // closeButton
            // 
            controls.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(controls.OkButton, "IBContractID_Apply");
            controls.OkButton.Name = "closeButton";
            controls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.OkButton.Click += OnSaveClick;
            // 
            // cancelButton
            // 
            controls.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            controls.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(controls.CancelButton, "IBContractID_Reset");
            controls.CancelButton.Name = "cancelButton";
            controls.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // BrokersPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(controls.Panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrokersPanel";
            controls.Panel.ResumeLayout(false);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
        #region Control declarations
        private beeUI.beeTableLayoutPanel tableLayout;
        private Label titleLabel, nameLabel, categoryLabel;
        /// <summary>
        /// Shared by every member. Index is the ciID bound in each query, and IsEnabled selects the
        /// save path.
        /// </summary>
        private ComboBoxHelper.ControlSet controls;
        #endregion

        internal sealed class ControlSet
        {
            internal DevComponents.DotNetBar.Controls.GroupPanel Group;
            internal System.Windows.Forms.Label Caption;
            internal beeUI.beeSuperGrid Grid;
            internal DevComponents.DotNetBar.SuperGrid.GridRow FirstRow;
            internal DevComponents.DotNetBar.SuperGrid.GridRow SecondRow;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn FirstColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn SecondColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridRow ThirdRow;
            internal DevComponents.DotNetBar.SuperGrid.GridCell FirstCell;
            internal DevComponents.DotNetBar.SuperGrid.GridCell SecondCell;
            internal DevComponents.DotNetBar.SuperGrid.GridCell ThirdCell;
            internal DevComponents.DotNetBar.SuperGrid.GridCell FourthCell;

            internal ControlSet()
            {
            }
        }
    }
}
