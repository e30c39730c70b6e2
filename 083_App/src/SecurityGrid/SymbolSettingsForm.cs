/*
 * A fixed-size dialog edits one broker symbol row of a security in SymbolManager.tblSymbols and
 * its commission choice, and static helpers delete a symbol row, check who owns it and reassign
 * its manager. The constructor stores the record and security ids and fills the commission combo,
 * then GetName loads the name and commission, preferring the per-manager link in
 * tblSecurityCommissions over the symbol row's own value. ButtonOkClick takes one of two paths:
 * for a symbol in use it only replaces the commission link, otherwise it inserts or updates the
 * symbol row and writes a tblChanges entry inside a POTransaction, then updates the grid and drops
 * cached files. All database work goes through ConnectionHolder.Connection2 and stops early when
 * it is null or not open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using calneVo;

namespace SecurityGrid
{
	/// <summary>
	/// Broker symbol window.
	/// </summary>
	internal sealed class SymbolSettingsForm : MetroForm
	{
		/// <summary>
		/// The tblSymbols row id; below 1 means no row exists yet, so OK inserts one, and after a
		/// successful insert it holds the new LastInsertedId.
		/// </summary>
		int iID = -1;
		/// <summary>
		/// The security id; every query keys on it, and OK does nothing while it is below 1.
		/// </summary>
		int iContractID = -1;
		/// <summary>
		/// The commission loaded by GetName, or -1 if none was found; the in-use path compares the
		/// combo selection against it to skip an unchanged save.
		/// </summary>
		int iCommissionID = -1;
		/// <summary>
		/// When true the name box is disabled and OK only rewrites the commission link, never the
		/// symbol row.
		/// </summary>
		bool bUsed;

		private IContainer components;
		private PanelEx panelEx;
		private beeTableLayoutPanel tableLayoutPanel;
		private Label labelBrokerTitle;
		private Label labelName;
		private Label labelMarket;
		private TextBoxX textboxBrokerName;
		private ComboBoxEx comboBoxMarket;
		private ButtonX buttonOk;
		private ButtonX buttonCancel;

		/// <summary>
		/// Record id.
		/// </summary>
		public int GetRecordId
		{
			// Callers can read this after the dialog closes with OK to learn the id of a newly
			// inserted row; it stays at the passed value or -1 when nothing was inserted.
			get { return iID; }
		}

        /// <summary>
        /// Broker symbol window.
        /// </summary>
        /// <param name="iPassedID">Record ID</param>
        /// <param name="iPassedTradingID">Security ID</param>
        /// <param name="sBrokerName">Broker name</param>
        /// <param name="bUsed">Symbol is in use</param>
        public SymbolSettingsForm(int iPassedID, int iPassedTradingID, string sBrokerName, bool bUsed)
        {
            //Initialize
            InitializeComponent();
            // The icon is read from the Icons folder under the application base directory, so a
            // missing or unreadable file makes the constructor throw before any data is loaded.
            this.Icon = new System.Drawing.Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "trading.ico"));
            //Name
            labelBrokerTitle.Text = sBrokerName;
            // Both ids must be stored before GetName runs, because its queries take them as
            // parameters; the combo is also filled first so GetName can select the loaded
            // commission in it.
            iID = iPassedID;
            // A record id of 1 or more with no matching row leaves the name box empty and no
            // commission selected.
            iContractID = iPassedTradingID;
            //Clear name
            textboxBrokerName.Text = string.Empty;
            //Fill combo
            ComboBoxHelper.FillFromDatabase(comboBoxMarket);
            //Get data
            GetName();
            //Used flag
            this.bUsed = bUsed;
            //Lock name if used
            textboxBrokerName.Enabled = !bUsed;
        }

		/// <summary>
		/// Get broker name.
		/// </summary>
		private void GetName()
		{
			// Has connection
			if (iID < 1 || ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
						return;
			//Clear value
			iCommissionID = -1;
			// Commission of the security
			using (MySqlCommand dbCommand = new MySqlCommand("SELECT tblSecurityCommissions.commissions_id FROM SymbolManager.tblSecurityCommissions WHERE tblSecurityCommissions.securities_id = @nSecurity AND tblSecurityCommissions.manager_id = @nManager LIMIT 1", ConnectionHolder.Connection2))
			{
				// Add parameters
				dbCommand.Parameters.Add(new MySqlParameter("@nSecurity", MySqlDbType.Int32)).Value = iContractID;
				//Manager
				dbCommand.Parameters.Add(new MySqlParameter("@nManager", MySqlDbType.Int32)).Value = CommissionEditor.GetManagerId();
				//Get reader
				using (MySqlDataReader dbReader = dbCommand.ExecuteReader())
				{
					// With no per-manager link row iCommissionID stays -1, and the symbol row's
					// own commissions_id is used below; for example a link giving 7 wins over a
					// symbol row holding 3.
					if (dbReader.Read())
						iCommissionID = dbReader.GetInt32(0);

					//Now close it
					dbReader.Close();
				}
			}
            // Create a new SqlCommand object
            using (MySqlCommand dbCommand = new MySqlCommand("SELECT tblSymbols.name, tblSymbols.commissions_id FROM SymbolManager.tblSymbols WHERE tblSymbols.id = @id LIMIT 1", ConnectionHolder.Connection2))
            {
                // Add parameters
                dbCommand.Parameters.Add(new MySqlParameter("@id", MySqlDbType.Int32)).Value = iID;
                //Get reader
                using (MySqlDataReader dbReader = dbCommand.ExecuteReader())
                {
                    // Only a found row sets the name and the combo selection; a missing row leaves
                    // the cleared name box and whatever the combo showed after filling.
                    if (dbReader.Read())
                    {
                        //Name
                        textboxBrokerName.Text = dbReader.GetString(0);
                        //Get id
                        if (iCommissionID < 0) iCommissionID = dbReader.GetInt32(1);
                        //Select it
                        ComboBoxHelper.SelectItemByValue(comboBoxMarket, iCommissionID);
                    }
                    //Now close it
                    dbReader.Close();
                }
            }
        }

		/// <summary>
		/// For a symbol in use, a selection below 1 keeps the dialog open, an unchanged selection
		/// closes it with OK without writing, and a changed one is saved first. Otherwise an empty
		/// name sends focus back to the name box, and a valid one is inserted or updated with a
		/// change log entry before the grid and caches are touched.
		/// </summary>
		private void ButtonOkClick( object sender, EventArgs e )
		{
            // Sanity check
            if (iContractID < 1 || ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;
            //Used ones only get a new commission
            if (bUsed)
            {
                //Selected commission
                int iCommission = ComboBoxHelper.GetSelectedValue(comboBoxMarket);
                //Nothing selected
                if (iCommission < 1)
                    return;
                //Changed
                if (iCommission != iCommissionID)
                {
                    //Asume failure
                    bool bSaved = false;
                    // Create a database transaction and commit all changes in one batch or roll back.
                    using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
                    {
                        // Deleting every link for this security and manager before inserting
                        // leaves a single link holding the chosen commission; any exception rolls
                        // both statements back, shows the error and keeps the dialog open.
                        try
                        {
                            //Remove old link
                            using (MySqlCommand dbCommand = new MySqlCommand(@"DELETE FROM SymbolManager.tblSecurityCommissions WHERE tblSecurityCommissions.securities_id = @nSecurity AND tblSecurityCommissions.manager_id = @nManager", ConnectionHolder.Connection2))
                            {
                                //Security
                                dbCommand.Parameters.Add(new MySqlParameter("@nSecurity", MySqlDbType.Int32)).Value = iContractID;
                                //Manager
                                dbCommand.Parameters.Add(new MySqlParameter("@nManager", MySqlDbType.Int32)).Value = CommissionEditor.GetManagerId();
                                //Execute query
                                dbCommand.ExecuteNonQuery();
                            }
                            //Add new link
                            using (MySqlCommand dbCommand = new MySqlCommand(@"INSERT INTO SymbolManager.tblSecurityCommissions (securities_id, user_id, manager_id, commissions_id) VALUES(@nSecurity, @nUser, @nManager, @nCommission)", ConnectionHolder.Connection2))
                            {
                                //Security
                                dbCommand.Parameters.Add(new MySqlParameter("@nSecurity", MySqlDbType.Int32)).Value = iContractID;
                                //Manager
                                dbCommand.Parameters.Add(new MySqlParameter("@nManager", MySqlDbType.Int32)).Value = CommissionEditor.GetManagerId();
                                //User
                                dbCommand.Parameters.Add(new MySqlParameter("@nUser", MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                                //The commission
                                dbCommand.Parameters.Add(new MySqlParameter("@nCommission", MySqlDbType.Int32)).Value = iCommission;
                                //Execute query
                                dbCommand.ExecuteNonQuery();
                            }
                            // Go with these changes
                            transaction.Commit();
                            //Success
                            bSaved = true;
                        }
                        catch (Exception ex)
                        {
                            // Roll back all the changes.
                            transaction.Rollback();
                            // Log
                            Logger.SymbolManager.Error(ex);
                            //Tast dialog
                            beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ownerForm, string.Format(SymbolManager2.Resources.NewSecurities.Common.CommonMessageDatapBaseFailDetails, ex.ExtendedMessage(-1)), true, null);
                        }
                    }
                    //Failed
                    if (!bSaved)
                        return;
                }
                //Close
                DialogResult = DialogResult.OK;
                //Close
                this.Close();
                //Done
                return;
            }
            //Need a name
            if (string.IsNullOrEmpty(textboxBrokerName.Text))
            {
                //Back to the name
                textboxBrokerName.Focus();
                //Done
                return;
            }
            //Asume failure
            bool bSuccess = false;
            // The id before saving decides after the commit whether a grid entry is added, and
            // lets a failed attempt restore the form's state.
            int previousID = iID;
            // Create a database transaction and commit all changes in one batch or roll back.
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                // UpdateBroker and LogChange run under one transaction. The insert sets iID, and
                // the grid entry is added with the new record id only after the commit.
                try
                {
                    //New symbols
                    if (iID < 1)
                    {
                        //Insert row
                        UpdateBroker();
                    }
                    //Old ones
                    else
                    {
                        //Update
                        UpdateContract();
                    }
                    //Note the change
                    LogChange();
                    // Go with these changes
                    transaction.Commit();
                    //Success
                    bSuccess = true;
                }
                catch (Exception ex)
                {
                    // Roll back all the changes.
                    transaction.Rollback();
                    // UpdateBroker may already have set iID from LastInsertedId before a later
                    // step threw; restoring it keeps the next OK press on the insert path instead
                    // of updating a row that was rolled back.
                    iID = previousID;
                    // Log
                    Logger.SymbolManager.Error(ex);
                    //Tast dialog
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ownerForm, string.Format(SymbolManager2.Resources.NewSecurities.Common.CommonMessageDatapBaseFailDetails, ex.ExtendedMessage(-1)), true, null);
                }
            }
            //Failed
            if (!bSuccess)
                return;
            //Add to the grid
            if (previousID < 1)
                BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.IW, iContractID, iID);
            //Drop cached data
            CommissionEditorForm.DeleteSymbolFiles(iContractID, true);
            // Both cache drops run only after a successful commit and are keyed by the security
            // id, not the symbol record id.
            SymbolEditForm.DeleteCachedFiles(iContractID, true);
            //Close
            DialogResult = DialogResult.OK;
            //Close
            this.Close();
        }

        /// <summary>
        /// Insert symbol row.
        /// </summary>
        private void UpdateBroker()
        {
            //Session ID
            using (MySqlCommand dbCommand = new MySqlCommand(@"INSERT INTO SymbolManager.tblSymbols (manager_id, securities_id, name, commissions_id) VALUES(@nManager, @nSecurity, @sName, @nCommission)", ConnectionHolder.Connection2))
            {
                //Manager
                dbCommand.Parameters.Add(new MySqlParameter("@nManager", MySqlDbType.Int32)).Value = CommissionEditor.GetManagerId();
                //Security
                dbCommand.Parameters.Add(new MySqlParameter("@nSecurity", MySqlDbType.Int32)).Value = iContractID;
                //Name
                dbCommand.Parameters.Add(new MySqlParameter("@sName", MySqlDbType.String)).Value = textboxBrokerName.Text;
                //The commission
                dbCommand.Parameters.Add(new MySqlParameter("@nCommission", MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(comboBoxMarket);
                //Execute query
                dbCommand.ExecuteNonQuery();
                //Session ID
                iID = (int)dbCommand.LastInsertedId;
            }
        }

        /// <summary>
        /// Update symbol values.
        /// </summary>
        private void UpdateContract()
        {
            // Add a new row
            using (MySqlCommand dbCommand = new MySqlCommand(@"UPDATE SymbolManager.tblSymbols SET tblSymbols.name = @sName, tblSymbols.commissions_id = @nCommission WHERE tblSymbols.id = @id LIMIT 1", ConnectionHolder.Connection2))
            {
                //The id...
                dbCommand.Parameters.Add(new MySqlParameter("@id", MySqlDbType.Int32)).Value = iID;
                //Name
                dbCommand.Parameters.Add(new MySqlParameter("@sName", MySqlDbType.String)).Value = textboxBrokerName.Text;
                //The commission
                dbCommand.Parameters.Add(new MySqlParameter("@nCommission", MySqlDbType.Int32)).Value = ComboBoxHelper.GetSelectedValue(comboBoxMarket);
                //Execute query
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Note the change of the security.
        /// </summary>
        private void LogChange()
        {
            //Session ID
            using (MySqlCommand dbCommand = new MySqlCommand(@"INSERT INTO SymbolManager.tblChanges (table_name, field_name, record_id, changed) VALUES(@sTable, @sField, @nSecurity, @dtChanged)", ConnectionHolder.Connection2))
            {
                //Table
                dbCommand.Parameters.Add(new MySqlParameter("@sTable", MySqlDbType.String)).Value = "tblSecurities";
                //Field
                dbCommand.Parameters.Add(new MySqlParameter("@sField", MySqlDbType.String)).Value = "symbol";
                //Security
                dbCommand.Parameters.Add(new MySqlParameter("@nSecurity", MySqlDbType.Int32)).Value = iContractID;
                //Time
                dbCommand.Parameters.Add(new MySqlParameter("@dtChanged", MySqlDbType.DateTime)).Value = DateTime.UtcNow;
                //Execute query
                dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Remove a symbol record.
        /// </summary>
        /// <param name="iPassedID">Record ID</param>
        public static bool SaveSettings(int iPassedID)
        {
            //Sanity check
            if (iPassedID < 1 || ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;
            //Query
            string sQuery = string.Empty;
            //Extra parameter
            MySqlParameter managerParameter = null;
            //Asume failure
            bool bSuccess = false;
            //Rows
            int iRows = 0;
            //Any record
            if (FlagHelper.IsAdministrator())
                sQuery = @"DELETE FROM SymbolManager.tblSymbols WHERE tblSymbols.id = @id";
            //Own records only
            else
            {
                // Non-administrators can delete only rows whose manager_id matches the current
                // manager, so a row owned by someone else matches nothing and the method returns
                // false.
                sQuery = @"DELETE FROM SymbolManager.tblSymbols WHERE tblSymbols.id = @id AND tblSymbols.manager_id = @nManager";
                // The manager parameter is built only for this branch and is added to the command
                // below only when it is not null, so the administrator query never carries it.
                managerParameter = new MySqlParameter("@nManager", MySqlDbType.Int32);
                // The manager comes from CommissionEditor.GetManagerId, the same source used when
                // rows are inserted in this form.
                managerParameter.Value = CommissionEditor.GetManagerId();
            }
            // Create a database transaction and commit all changes in one batch or roll back.
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                // This static helper shows no dialog; an exception rolls back, is logged and makes
                // the method return false, the same result as deleting no row.
                try
                {
                    // Both query variants bind @id, so a single command serves either branch.
                    using (MySqlCommand dbCommand = new MySqlCommand(sQuery, ConnectionHolder.Connection2))
                    {
                        //The id...
                        dbCommand.Parameters.Add(new MySqlParameter("@id", MySqlDbType.Int32)).Value = iPassedID;
                        //Manager
                        if (managerParameter != null)
                            dbCommand.Parameters.Add(managerParameter);
                        //Execute query
                        iRows = dbCommand.ExecuteNonQuery();
                    }
                    // Go with these changes
                    transaction.Commit();
                    //Success
                    bSuccess = true;
                }
                catch (Exception ex)
                {
                    // Roll back all the changes.
                    transaction.Rollback();
                    // Log
                    Logger.SymbolManager.Error(ex);
                }
            }
            //Failed
            if (!bSuccess)
                return false;
            //Done
            return iRows > 0;
        }

        /// <summary>
        /// Check whether the current user owns the record.
        /// </summary>
        /// <param name="iPassedID">Record ID</param>
        public static bool CheckOwnership(int iPassedID)
        {
            //Has connection
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;
            //New or administrator
            if (iPassedID < 1 || FlagHelper.IsAdministrator())
                return true;
            //Owner
            int iOwner = -1;
            // Ownership compares manager_id with UserInfo.SymbolManagerID; a missing row leaves
            // iOwner at -1, which fails the comparison unless that id is also -1.
            using (MySqlCommand dbCommand = new MySqlCommand("SELECT tblSymbols.manager_id FROM SymbolManager.tblSymbols WHERE tblSymbols.id = @id LIMIT 1", ConnectionHolder.Connection2))
            {
                //The id...
                dbCommand.Parameters.Add(new MySqlParameter("@id", MySqlDbType.Int32)).Value = iPassedID;
                //Get reader
                using (MySqlDataReader dbReader = dbCommand.ExecuteReader())
                {
                    // At most one row is read because of LIMIT 1; no row means the owner stays
                    // unknown.
                    if (dbReader.Read())
                        iOwner = dbReader.GetInt32(0);
                    //Now close it
                    dbReader.Close();
                }
            }
            //Done
            return iOwner == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Assign a record to a manager.
        /// </summary>
        /// <param name="iPassedID">Record ID</param>
        /// <param name="iManager">Manager ID, the current one if below 1</param>
        public static bool ExecuteUpdate(int iPassedID, int iManager = -1)
        {
            //Sanity check
            if (iPassedID < 1 || ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;
            //Administrators only
            if (!FlagHelper.IsAdministrator())
                return false;
            //Asume failure
            bool bSuccess = false;
            //Rows
            int iRows = 0;
            //Manager
            int iNewManager = iManager >= 1 ? iManager : CommissionEditor.GetManagerId();
            // Create a database transaction and commit all changes in one batch or roll back.
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                // Only administrators reach this point; a failure rolls back and is logged, and
                // the method then returns false without a dialog.
                try
                {
                    // The manager is the passed one when it is 1 or more, otherwise the current
                    // one, so ExecuteUpdate(12) assigns row 12 to CommissionEditor.GetManagerId()
                    // and ExecuteUpdate(12, 5) to manager 5; LIMIT 1 caps the change at one row,
                    // and a missing id returns false.
                    using (MySqlCommand dbCommand = new MySqlCommand(@"UPDATE SymbolManager.tblSymbols SET tblSymbols.manager_id = @nManager WHERE tblSymbols.id = @id LIMIT 1", ConnectionHolder.Connection2))
                    {
                        //The id...
                        dbCommand.Parameters.Add(new MySqlParameter("@id", MySqlDbType.Int32)).Value = iPassedID;
                        //Manager
                        dbCommand.Parameters.Add(new MySqlParameter("@nManager", MySqlDbType.Int32)).Value = iNewManager;
                        //Execute query
                        iRows = dbCommand.ExecuteNonQuery();
                    }
                    // Go with these changes
                    transaction.Commit();
                    //Success
                    bSuccess = true;
                }
                catch (Exception ex)
                {
                    // Roll back all the changes.
                    transaction.Rollback();
                    // Log
                    Logger.SymbolManager.Error(ex);
                }
            }
            //Failed
            if (!bSuccess)
                return false;
            //Done
            return iRows > 0;
        }

        /// <summary>
        /// Designer components are released only on an explicit dispose, never from the finalizer
        /// path, before the base form cleans up its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes, texts and positions come from the form's resources; the table puts the broker
        /// title across three columns of row 1, the name and commission rows span two columns, and
        /// OK and Cancel sit in row 5. Cancel closes the form through its DialogResult alone, while
        /// OK runs ButtonOkClick, which sets the result itself only after a successful save.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolSettingsForm));
            this.panelEx = new PanelEx();
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.labelBrokerTitle = new Label();
            this.labelName = new Label();
            this.labelMarket = new Label();
            this.textboxBrokerName = new TextBoxX();
            this.comboBoxMarket = new ComboBoxEx();
            this.buttonOk = new ButtonX();
            this.buttonCancel = new ButtonX();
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
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.labelBrokerTitle, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelName, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.labelMarket, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.textboxBrokerName, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.comboBoxMarket, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.buttonOk, 2, 5);
            this.tableLayoutPanel.Controls.Add(this.buttonCancel, 3, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // labelBrokerTitle
            // 
            resources.ApplyResources(this.labelBrokerTitle, "labelBrokerTitle");
            this.tableLayoutPanel.SetColumnSpan(this.labelBrokerTitle, 3);
            this.labelBrokerTitle.Name = "labelBrokerTitle";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // labelMarket
            // 
            resources.ApplyResources(this.labelMarket, "labelMarket");
            this.labelMarket.Name = "labelMarket";
            // 
            // textboxBrokerName
            // 
            this.textboxBrokerName.Border.Class = "TextBoxBorder";
            this.textboxBrokerName.Border.CornerType = eCornerType.Square;
            this.tableLayoutPanel.SetColumnSpan(this.textboxBrokerName, 2);
            resources.ApplyResources(this.textboxBrokerName, "textboxBrokerName");
            this.textboxBrokerName.Name = "textboxBrokerName";
            this.textboxBrokerName.PreventEnterBeep = true;
            // 
            // comboBoxMarket
            // 
            this.tableLayoutPanel.SetColumnSpan(this.comboBoxMarket, 2);
            this.comboBoxMarket.DisplayMember = "Text";
            resources.ApplyResources(this.comboBoxMarket, "comboBoxMarket");
            this.comboBoxMarket.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxMarket.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMarket.FormattingEnabled = true;
            this.comboBoxMarket.Name = "comboBoxMarket";
            this.comboBoxMarket.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonOk.Click += new EventHandler(this.ButtonOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // SymbolSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymbolSettingsForm";
            this.panelEx.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
