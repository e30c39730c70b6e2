using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace Hedging.Controls
{
	internal sealed partial class HedgeSettingsPanel
	{
		#region IComponent Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeSettingsPanel));
			this.tableLayoutSettings = new beeUI.beeTableLayoutPanel();
			this.lblAutohedgeMode = new System.Windows.Forms.Label();
			this.cboAutohedgeModes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lblLicense = new System.Windows.Forms.Label();
			this.docLicenses = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutSettings.SuspendLayout();
			this.docLicenses.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutSettings
			// 
			this.tableLayoutSettings.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutSettings, "tableLayoutSettings");
			this.tableLayoutSettings.Controls.Add(this.lblAutohedgeMode, 1, 1);
			this.tableLayoutSettings.Controls.Add(this.cboAutohedgeModes, 2, 1);
			this.tableLayoutSettings.Controls.Add(this.lblLicense, 1, 3);
			this.tableLayoutSettings.Name = "tableLayoutSettings";
			// 
			// lblAutohedgeMode
			// 
			resources.ApplyResources(this.lblAutohedgeMode, "lblAutohedgeMode");
			this.lblAutohedgeMode.Name = "lblAutohedgeMode";
			// 
			// cboAutohedgeModes
			// 
			this.cboAutohedgeModes.DisplayMember = "Text";
			resources.ApplyResources(this.cboAutohedgeModes, "cboAutohedgeModes");
			this.cboAutohedgeModes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboAutohedgeModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAutohedgeModes.FormattingEnabled = true;
			this.cboAutohedgeModes.Name = "cboAutohedgeModes";
			this.cboAutohedgeModes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cboAutohedgeModes.SelectedIndexChanged += new System.EventHandler(this.CboAutohedgeModesSelectedIndexChanged);
			// 
			// lblLicense
			// 
			resources.ApplyResources(this.lblLicense, "lblLicense");
			this.tableLayoutSettings.SetColumnSpan(this.lblLicense, 2);
			this.lblLicense.Name = "lblLicense";
			// 
			// docLicenses
			// 
			this.docLicenses.CanvasColor = System.Drawing.Color.Empty;
			this.docLicenses.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.docLicenses.Controls.Add(this.tableLayoutSettings);
			this.docLicenses.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.docLicenses, "docLicenses");
			this.docLicenses.Name = "docLicenses";
			this.docLicenses.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.docLicenses.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.docLicenses.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.docLicenses.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.docLicenses.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.docLicenses.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.docLicenses.Style.GradientAngle = 90;
			// 
			// HedgeSettingsPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.docLicenses);
			this.Name = "ctlViewHedging";
			this.tableLayoutSettings.ResumeLayout(false);
			this.tableLayoutSettings.PerformLayout();
			this.docLicenses.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private IContainer components = null;
		beeTableLayoutPanel tableLayoutSettings;
		Label lblAutohedgeMode;
		Label lblLicense;
		private PanelEx docLicenses;


		private ComboBoxEx cboAutohedgeModes;
	}
}
