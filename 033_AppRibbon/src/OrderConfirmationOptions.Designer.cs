using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Ribbon
{
	// OrderConfirmationOptions' InitializeComponent, in no file: the declared controls created and added, Dock
	// only, laid out as its twin OrderConfirmationControl's designer lays out the same controls: the table holds the
	// manual-orders panel (workspace.Ⴄ, the constructor colours it first) and the auto-orders panel (workspace.nc) at
	// the twin's cells; each panel holds its label and check box (the manual one chkManualNeverAsk with titleLabel, the
	// auto one workspace.Ⴅ with noteLabel, in the fields' order). Texts, colours and sizes are the resources', not in
	// the source.
	internal sealed partial class OrderConfirmationOptions
	{
		private void InitializeComponent()
		{
			this.tableLayoutPanel = new beeTableLayoutPanel();
			this.workspace.Ⴄ = new PanelControl();
			this.titleLabel = new Label();
			this.chkManualNeverAsk = new CheckBoxX();
			this.workspace.nc = new PanelControl();
			this.noteLabel = new Label();
			this.workspace.Ⴅ = new CheckBoxX();
			this.tableLayoutPanel.SuspendLayout();
			this.workspace.Ⴄ.SuspendLayout();
			this.workspace.nc.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Controls.Add(this.workspace.Ⴄ, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.workspace.nc, 1, 3);
			this.workspace.Ⴄ.Dock = DockStyle.Fill;
			this.workspace.Ⴄ.Controls.Add(this.titleLabel);
			this.workspace.Ⴄ.Controls.Add(this.chkManualNeverAsk);
			this.titleLabel.Dock = DockStyle.Fill;
			this.chkManualNeverAsk.Dock = DockStyle.Right;
			this.workspace.nc.Dock = DockStyle.Fill;
			this.workspace.nc.Controls.Add(this.noteLabel);
			this.workspace.nc.Controls.Add(this.workspace.Ⴅ);
			this.noteLabel.Dock = DockStyle.Fill;
			this.workspace.Ⴅ.Dock = DockStyle.Right;
			this.Controls.Add(this.tableLayoutPanel);
			this.tableLayoutPanel.ResumeLayout(false);
			this.workspace.Ⴄ.ResumeLayout(false);
			this.workspace.nc.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
