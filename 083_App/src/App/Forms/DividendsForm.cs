/*
 * Edits one security definition tied to a symbol and broker, or, in alternate-symbol mode, only
 * that symbol's alternate-symbol link for the current user. The constructor fills the combo and
 * calls LoadSecurityData, which reads the current name and alternate symbol into the controls and
 * into m_altSymbolID. The Save handler then either rewrites the alternate link with two commands
 * or inserts or updates the definition and calls UpdateSymbol. Each branch runs inside a
 * POTransaction and rolls back on any exception. The static helpers run their own guarded commands
 * on ConnectionHolder.Connection2 and report success only when a commit happened and at least one
 * row was affected.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace App.Forms
{
	internal sealed class DividendsForm : MetroForm
	{
		#region Variables

		private System.ComponentModel.IContainer components = null;
		private PanelEx panelEx1;
		private beeTableLayoutPanel tableLayoutPanel1;
		private Label label1;
		private Label label2;
		private Label labelSecurityID;
		private TextBoxX textEditorSymbolName;
		private ComboBoxEx comboAltSymbolName;
		private DevComponents.DotNetBar.ButtonX btnSave;
		private DevComponents.DotNetBar.ButtonX btnCancel;
		/// <summary>
		/// Values below 1 mean no stored definition yet; LoadSecurityData skips loading and Save
		/// takes the insert path.
		/// </summary>
		private int m_securityID = -1;
		private int m_symbolID = -1;
		/// <summary>
		/// Holds the alternate symbol as loaded, so Save can tell whether the combo selection
		/// changed; -1 means none was found.
		/// </summary>
		private int m_altSymbolID = -1;
		private bool m_allowUpdateAltSymbol;
		#endregion

		#region Constructor
		/// <summary>
		/// Every database read here is skipped when securityID is below 1 or the connection is not
		/// open, leaving the text box empty and the combo unselected.
		/// </summary>
		public DividendsForm(int securityID, int symbolID, string broker, bool allowUpdateAltSymbol)
		{
			InitializeComponent();

			this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224314732, broker, 8), DataFeedForm2.DecodeText(14, 1071696220, 1)));

			label1.Text = broker;
			m_securityID = securityID;
			m_symbolID = symbolID;

			textEditorSymbolName.Text = string.Empty;
			// The combo must be filled before LoadSecurityData, because loading selects an item by
			// value in it.
			SymbolComboHelper.FillSymbolCombo(comboAltSymbolName);

			LoadSecurityData();

			m_allowUpdateAltSymbol = allowUpdateAltSymbol;

			// In alternate-symbol mode the name box is disabled, since that save path never reads
			// it.
			if (allowUpdateAltSymbol)
			{
				textEditorSymbolName.Enabled = false;
			}
			else
				textEditorSymbolName.Enabled = true;
		}
		#endregion

		/// <summary>
		/// After a successful insert this returns the key generated by the database rather than the
		/// value passed to the constructor.
		/// </summary>
		public int GetRecordId()
		{
			return m_securityID;
		}

		#region Events

		#region OnClick_btnSave
		/// <summary>
		/// Every early return leaves the dialog open without a message, including a symbol ID below
		/// 1, a closed connection, no alternate selection or an empty name.
		/// </summary>
		private void OnClick_btnSave(object sender, EventArgs e)
		{
			if (m_symbolID < 1)
				return;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return;

			if (m_allowUpdateAltSymbol)
			{
				int altSymbolID = SymbolComboHelper.GetSelectedValue(comboAltSymbolName);
				if (altSymbolID < 1)
					return;

				// If the selection equals the loaded value, no command runs and the dialog still
				// closes with OK.
				if (altSymbolID != m_altSymbolID)
				{
					bool updated = false;
					using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
					{
						try
						{
							// Both commands are keyed by symbol ID and user ID and share one
							// transaction, so the second one, which also carries the new alternate
							// ID, commits only if the first succeeds.
							using (MySqlCommand cmd = new MySqlCommand(DataFeedForm.LookupText(1L, 8, 851693777), ConnectionHolder.Connection2))
							{
								cmd.Parameters.Add(StringLookup.Get(961373796, null, 4, 5L), MySqlDbType.Int32).Value = m_symbolID;
								cmd.Parameters.Add(StringLookup.Get(961373804, null, 5, 11L), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;

								cmd.ExecuteNonQuery();
							}

							using (MySqlCommand cmd = new MySqlCommand(StringDecoder.Decode('Z', 11, 1455498532, 8), ConnectionHolder.Connection2))
							{
								cmd.Parameters.Add(StringLookup.Get(961373796, null, 4, 4L), MySqlDbType.Int32).Value = m_symbolID;
								cmd.Parameters.Add(StringLookup.Get(961373793, null, 8, 12L), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
								cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564190, 3, 0L, '\u0006'), MySqlDbType.Int32).Value = altSymbolID;

								cmd.ExecuteNonQuery();
							}

							transaction.Commit();
							updated = true;
						}
						catch (Exception ex)
						{
							transaction.Rollback();
							Logger.SymbolManager.Error(ex);
							beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
						}
					}

					// A failed write has already shown its error, so the dialog stays open for
					// another attempt.
					if (!updated)
						return;
				}

				base.DialogResult = DialogResult.OK;
				base.Close();
				return;
			}

			if (string.IsNullOrEmpty(textEditorSymbolName.Text))
			{
				textEditorSymbolName.Focus();
				return;
			}

			bool saved = false;
			// Kept so the catch block can restore the ID an insert may already have overwritten,
			// and so the code after the commit knows whether the record is new.
			int originalSecurityID = m_securityID;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					// An ID below 1 means a new record. The insert stores the generated key in
					// m_securityID, which AddSecurityEntry uses after the commit.
					if (m_securityID < 1)
					{
						InsertSecurityDefinition();
					}
					else
						UpdateSecurityDefinition();

					// Runs within the same try block before Commit, so an exception here also
					// rolls back the definition insert or update.
					UpdateSymbol();

					transaction.Commit();
					saved = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
					m_securityID = originalSecurityID;
					beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
				}
			}

			if (!saved)
				return;

			// Only a new record is registered with BrokerGridPanel, using the key that
			// InsertSecurityDefinition stored in m_securityID.
			if (originalSecurityID < 1)
				BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.T3Broker, m_symbolID, m_securityID);

			// Cached and temporary files for the symbol are cleared only after a successful
			// commit, never after a rollback.
			FuturesSymbolForm.ClearCacheFiles(m_symbolID, true);
			OptionsChainDownloadForm.DeleteTempFiles(m_symbolID, true);

			base.DialogResult = DialogResult.OK;
			base.Close();
		}
		#endregion
		#endregion

		#region Helper
		private void LoadSecurityData()
		{
			if (m_securityID < 1)
				return;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return;

			// Reset before querying so a stale value cannot survive when the first query returns
			// no row.
			m_altSymbolID = -1;

			using (MySqlCommand cmd = new MySqlCommand(DataFeedForm.LookupText(9L, 4, 851693682), ConnectionHolder.Connection2))
			{
				cmd.Parameters.Add(StringLookup.Get(961373797, null, 5, 2L), MySqlDbType.Int32).Value = m_symbolID;
				cmd.Parameters.Add(StringLookup.Get(961373800, null, 1, 11L), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;

				using (MySqlDataReader reader = cmd.ExecuteReader())
				{
					// Only the first row is used and only its first column is read as the
					// alternate ID.
					if (reader.Read())
					{
						m_altSymbolID = reader.GetInt32(0);
					}
					reader.Close();
				}
			}

			using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(6L, 224315197, null, 1), ConnectionHolder.Connection2))
			{
				cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564189, 6, 11L, '\u0087'), MySqlDbType.Int32).Value = m_securityID;

				using (MySqlDataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						textEditorSymbolName.Text = reader.GetString(0);
						// The second query's alternate column is used only as a fallback; e.g. if
						// the first query found 12, that value is kept and then selected in the
						// combo.
						if (m_altSymbolID < 0)
							m_altSymbolID = reader.GetInt32(1);
						SymbolComboHelper.SelectItemByValue(comboAltSymbolName, m_altSymbolID);
					}
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Must run while the caller's transaction is open; it replaces m_securityID with
		/// LastInsertedId, the key MySQL generated for the insert.
		/// </summary>
		private void InsertSecurityDefinition()
		{
			using (MySqlCommand cmd = new MySqlCommand(DataFeedForm2.DecodeText(30, 1071695883, 8), ConnectionHolder.Connection2))
			{
				cmd.Parameters.Add(StringLookup.Get(961373793, null, 8, 6L), MySqlDbType.Int32).Value = UserInfo.SymbolManagerID;
				cmd.Parameters.Add(StringLookup.Get(961373796, null, 4, 12L), MySqlDbType.Int32).Value = m_symbolID;
				cmd.Parameters.Add(DataFeedForm.LookupText(8L, 3, 851693951), MySqlDbType.String).Value = textEditorSymbolName.Text;
				// The alternate value comes straight from the combo, so an insert or update stores
				// whatever GetSelectedValue returns, even when nothing is selected.
				cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564187, 6, 13L, '\u0016'), MySqlDbType.Int32).Value = SymbolComboHelper.GetSelectedValue(comboAltSymbolName);

				cmd.ExecuteNonQuery();
				this.m_securityID = (int)cmd.LastInsertedId;
			}
		}

		private void UpdateSecurityDefinition()
		{
			using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224315373, null, 6), ConnectionHolder.Connection2))
			{
				cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564188, 7, 13L, '½'), MySqlDbType.Int32).Value = m_securityID;
				cmd.Parameters.Add(DataFeedForm.LookupText(11L, 4, 851693944), MySqlDbType.String).Value = textEditorSymbolName.Text;
				cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564186, 7, 0L, 'Ï'), MySqlDbType.Int32).Value = SymbolComboHelper.GetSelectedValue(comboAltSymbolName);

				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Takes four parameters: two fixed string values from lookups, the symbol ID and the
		/// current UTC time.
		/// </summary>
		private void UpdateSymbol()
		{
			using (MySqlCommand cmd = new MySqlCommand(StringLookup.Get(961373830, null, 1, 2L), ConnectionHolder.Connection2))
			{
				cmd.Parameters.Add(DataFeedForm2.DecodeText(22, 1071696303, 2), MySqlDbType.String).Value = DataFeedForm.LookupText(6L, 8, 851694336);
				cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564170, 8, 3L, '¨'), MySqlDbType.String).Value = StringDecoder.Decode('Á', 1, 1455498657, 7);
				cmd.Parameters.Add(DataFeedForm.LookupText(3L, 6, 851693979), MySqlDbType.Int32).Value = m_symbolID;
				cmd.Parameters.Add(DataFeedForm2.DecodeText(24, 1071696295, 4), MySqlDbType.DateTime).Value = DateTime.UtcNow;

				cmd.ExecuteNonQuery();
			}
		}
		#endregion

		#region Static
		/// <summary>
		/// Returns false without running anything when id is below 1 or the connection is not open.
		/// </summary>
		public static bool SaveTransaction(int id)
		{
			if (id < 1)
				return false;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return false;

			string sql;
			MySqlParameter userParameter = null;
			bool committed = false;
			int affected = 0;

			// Administrators run a command keyed only by id; everyone else runs a different
			// command that also carries the current user's ID.
			if (SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('ò', 233))
			{
				sql = SymbolComboHelper.DecryptString(1814564143, 2, 15L, '*');
			}
			else
			{
				sql = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224315324, null, 6);
				userParameter = new MySqlParameter(StringLookup.Get(961373804, null, 5, 12L), MySqlDbType.Int32);
				userParameter.Value = UserInfo.SymbolManagerID;
			}

			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					using (MySqlCommand cmd = new MySqlCommand(sql, ConnectionHolder.Connection2))
					{
						cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564190, 5, 4L, 'b'), MySqlDbType.Int32).Value = id;
						if (userParameter != null)
							cmd.Parameters.Add(userParameter);

						affected = cmd.ExecuteNonQuery();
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
				return false;
			// A committed command that matched no rows still returns false.
			return affected > 0;
		}

		/// <summary>
		/// Returns true for any id below 1 and for administrators without querying; a closed
		/// connection returns false first.
		/// </summary>
		public static bool ExistsForUser(int id)
		{
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return false;
			if (id < 1)
				return true;
			if (SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('Ǉ', 476))
				return true;

			int ownerID = -1;
			using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224314978, null, 8), ConnectionHolder.Connection2))
			{
				cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564191, 4, 6L, '\u0010'), MySqlDbType.Int32).Value = id;

				using (MySqlDataReader reader = cmd.ExecuteReader())
				{
					// With no row, ownerID stays -1 and the result depends only on comparing -1
					// with the current user's ID.
					if (reader.Read())
						ownerID = reader.GetInt32(0);
					reader.Close();
				}
			}

			return ownerID == UserInfo.SymbolManagerID;
		}

		/// <summary>
		/// Non-administrators always get false without touching the database.
		/// </summary>
		public static bool TryExecuteUpdate(int id, int userID = -1)
		{
			if (id < 1)
				return false;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return false;
			if (!SymbolManager2.Resources.Forms.FormLegend.IsAdministrator('ͽ', 870))
				return false;

			bool committed = false;
			int affected = 0;
			// A userID below 1 falls back to the current user; e.g. userID 0 uses
			// UserInfo.SymbolManagerID, while userID 7 uses 7.
			int ownerID = userID >= 1 ? userID : UserInfo.SymbolManagerID;

			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					using (MySqlCommand cmd = new MySqlCommand(StringLookup.Get(961374139, null, 5, 0L), ConnectionHolder.Connection2))
					{
						cmd.Parameters.Add(SymbolComboHelper.DecryptString(1814564186, 1, 13L, 'Æ'), MySqlDbType.Int32).Value = id;
						cmd.Parameters.Add(StringLookup.Get(961373807, null, 6, 11L), MySqlDbType.Int32).Value = ownerID;

						affected = cmd.ExecuteNonQuery();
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
				return false;
			return affected > 0;
		}
		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// Releases the designer's component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DividendsForm));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSecurityID = new System.Windows.Forms.Label();
            this.textEditorSymbolName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboAltSymbolName = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelSecurityID, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.textEditorSymbolName, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboAltSymbolName, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelSecurityID
            // 
            resources.ApplyResources(this.labelSecurityID, "labelSecurityID");
            this.labelSecurityID.Name = "labelSecurityID";
            // 
            // textEditorSymbolName
            // 
            this.textEditorSymbolName.Border.Class = "TextBoxBorder";
            this.textEditorSymbolName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel1.SetColumnSpan(this.textEditorSymbolName, 2);
            resources.ApplyResources(this.textEditorSymbolName, "textEditorSymbolName");
            this.textEditorSymbolName.Name = "textEditorSymbolName";
            this.textEditorSymbolName.PreventEnterBeep = true;
            // 
            // comboAltSymbolName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.comboAltSymbolName, 2);
            this.comboAltSymbolName.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224314383, null, 0);
            resources.ApplyResources(this.comboAltSymbolName, "comboAltSymbolName");
            this.comboAltSymbolName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboAltSymbolName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAltSymbolName.FormattingEnabled = true;
            this.comboAltSymbolName.Name = "comboAltSymbolName";
            this.comboAltSymbolName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.Click += new System.EventHandler(this.OnClick_btnSave);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // DividendsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSecurityDefinition";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
