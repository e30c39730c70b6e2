using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using System.Text;
using SymbolManagerConnector;
using beeUI;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using zalneBex;
using calneVo;

namespace App.Forms
{
	internal sealed class CommissionWizardPage : UserControl
	{

		public event System.EventHandler Changed;

		/// <summary>
		/// Occurre quando il criterio è stato salvato.
		/// </summary>
		public event System.EventHandler Completed;

		///// <summary>
		///// ID del criterio. Se maggiore di zero, è la modifica del criterio col codice indicato.
		///// </summary>
		public int RecordCount;

		/// <summary>
		/// Descrizione del criterio salvato.
		/// </summary>
		public string PrimaryText;

		/// <summary>
		/// Nota del criterio salvato.
		/// </summary>
		public string SecondaryText;

		public CommissionWizardPage()
		{
			InitializeComponent();
		}

		public void RefreshTexts()
		{
			textDescription.Text = PrimaryText;
			textNote.Text = SecondaryText;
		}

		void btnSave_Click(object sender, System.EventArgs e)
		{
			//Conferma acquisizione dati
			bool OkApply = true;

			if (ConnectionHolder.Connection2 == null) return;
			if (ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;

			if (string.IsNullOrEmpty(textDescription.Text))
			{
				string errMsg = Common.CurrentCulture.IsItalian ? "Inserire un valore per Descrizione" : "Insert a Value for Description";
				beeDialogs.ShowTaskError(Common.GetAppTitle(), errMsg, true, null);
				textDescription.Focus();
				return;
			}

			if (string.IsNullOrEmpty(textNote.Text))
			{
				string errMsg = Common.CurrentCulture.IsItalian ? "Inserire un valore per Note" : "Insert a Value for Note";
				beeDialogs.ShowTaskError(Common.GetAppTitle(), errMsg, true, null);
				textNote.Focus();
				return;
			}

			if (this.RecordCount > 0)
			{
				POTransaction myT = new POTransaction(ConnectionHolder.Connection2);
				try
				{
					if (calneVo.UserInfo.IsAdmin)
					{
						using (MySqlCommand cmd = new MySqlCommand("QBL_UPDATE_SECURITIES_CONTRACT_ALL", ConnectionHolder.Connection2))
						{
							cmd.CommandType = CommandType.StoredProcedure;
							cmd.Parameters.Add(new MySqlParameter("SetDescription", MySqlDbType.String) { Value = textDescription.Text });
							cmd.Parameters.Add(new MySqlParameter("SetNote", MySqlDbType.String) { Value = textNote.Text });
							cmd.Parameters.Add(new MySqlParameter("ContractID", MySqlDbType.Int32) { Value = RecordCount });
							cmd.ExecuteNonQuery();
						}
					}
					else
					{
						using (MySqlCommand cmd = new MySqlCommand("QBL_UPDATE_SECURITIES_CONTRACT", ConnectionHolder.Connection2))
						{
							cmd.CommandType = CommandType.StoredProcedure;
							cmd.Parameters.Add(new MySqlParameter("SetDescription", MySqlDbType.String) { Value = textDescription.Text });
							cmd.Parameters.Add(new MySqlParameter("SetNote", MySqlDbType.String) { Value = textNote.Text });
							cmd.Parameters.Add(new MySqlParameter("ContractID", MySqlDbType.Int32) { Value = RecordCount });
							cmd.Parameters.Add(new MySqlParameter("AbiID", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
							cmd.ExecuteNonQuery();
						}
					}

					myT.Commit();
				}
				catch (Exception ex)
				{
					if (myT != null)
						myT.Rollback();

					OkApply = false;

					Logger.SymbolManager.Error(ex);
					beeDialogs.ShowTaskError(Common.GetAppTitle(), ex.ExtendedMessage(), true, null);
				}
				finally
				{
					if (myT != null)
					{
						myT.Dispose();
					}
				}
			}
			else
			{
				POTransaction myT = new POTransaction(ConnectionHolder.Connection2);
				try
				{
					using (MySqlCommand cmd = new MySqlCommand("QBL_INSERT_SECURITIES_CONTRACT", ConnectionHolder.Connection2))
					{
						cmd.CommandType = CommandType.StoredProcedure;
						cmd.Parameters.Add(new MySqlParameter("AbiID", MySqlDbType.Int32) { Value = calneVo.UserInfo.SymbolManagerID });
						cmd.Parameters.Add(new MySqlParameter("SetDescription", MySqlDbType.String) { Value = textDescription.Text });
						cmd.Parameters.Add(new MySqlParameter("SetNote", MySqlDbType.String) { Value = textNote.Text });
						cmd.ExecuteNonQuery();
					}

					myT.Commit();
				}
				catch (Exception ex)
				{
					if (myT != null)
						myT.Rollback();

					OkApply = false;

					Logger.SymbolManager.Error(ex);
					beeDialogs.ShowTaskError(Common.GetAppTitle(), ex.ExtendedMessage(), true, null);
				}
				finally
				{
					if (myT != null)
					{
						myT.Dispose();
					}
				}

			}

			//Rimanda al form chiamante il successo dell'operazione
			if (OkApply)
				Completed?.Invoke(this, System.EventArgs.Empty);
		}

		void btnCancel_Click(object sender, System.EventArgs e)
		{
			Changed?.Invoke(this, System.EventArgs.Empty);
		}

		void NewNeutrale_Enter(object sender, System.EventArgs e)
		{
			textDescription.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) { components.Dispose(); }
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommissionWizardPage));
			this.labelX1 = new System.Windows.Forms.Label();
			this.labelX2 = new System.Windows.Forms.Label();
			this.btnSave = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.textDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.textNote = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.bpTableLayout = new beeUI.beeTableLayoutPanel();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.bpTableLayout.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelX1
			// 
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			this.toolTip1.SetToolTip(this.labelX1, resources.GetString("labelX1.ToolTip"));
			// 
			// labelX2
			// 
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			this.toolTip1.SetToolTip(this.labelX2, resources.GetString("labelX2.ToolTip"));
			// 
			// btnSave
			// 
			this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.toolTip1.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// textDescription
			// 
			// 
			// 
			// 
			this.textDescription.Border.Class = "TextBoxBorder";
			this.textDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.bpTableLayout.SetColumnSpan(this.textDescription, 3);
			resources.ApplyResources(this.textDescription, "textDescription");
			this.textDescription.Name = "textDescription";
			this.textDescription.PreventEnterBeep = true;
			this.toolTip1.SetToolTip(this.textDescription, resources.GetString("textDescription.ToolTip"));
			// 
			// textNote
			// 
			// 
			// 
			// 
			this.textNote.Border.Class = "TextBoxBorder";
			this.textNote.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.bpTableLayout.SetColumnSpan(this.textNote, 3);
			resources.ApplyResources(this.textNote, "textNote");
			this.textNote.Name = "textNote";
			this.textNote.PreventEnterBeep = true;
			this.toolTip1.SetToolTip(this.textNote, resources.GetString("textNote.ToolTip"));
			// 
			// bpTableLayout
			// 
			this.bpTableLayout.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.bpTableLayout, "bpTableLayout");
			this.bpTableLayout.Controls.Add(this.btnCancel, 4, 4);
			this.bpTableLayout.Controls.Add(this.btnSave, 3, 4);
			this.bpTableLayout.Controls.Add(this.labelX2, 1, 2);
			this.bpTableLayout.Controls.Add(this.labelX1, 1, 1);
			this.bpTableLayout.Controls.Add(this.textDescription, 2, 1);
			this.bpTableLayout.Controls.Add(this.textNote, 2, 2);
			this.bpTableLayout.Name = "bpTableLayout";
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.bpTableLayout);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// CommissionWizardPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.Name = "Neutrale";
			this.Enter += new System.EventHandler(this.NewNeutrale_Enter);
			this.bpTableLayout.ResumeLayout(false);
			this.bpTableLayout.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelX1;
		private System.Windows.Forms.Label labelX2;
		private ButtonX btnCancel;
		private ButtonX btnSave;
		private System.Windows.Forms.ToolTip toolTip1;
		private TextBoxX textDescription;
		private TextBoxX textNote;
		private beeTableLayoutPanel bpTableLayout;
		private DevComponents.DotNetBar.PanelEx panelEx1;
	}

}
