namespace PortfolioCharts
{
	internal sealed partial class VarSettingsPanel
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private beeUI.beeTableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblPoints;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cboConfidenceLevel;
		private System.Windows.Forms.Label lblValueAtRisk;
		private DevComponents.Editors.IntegerInput iipVaultAtRisk;
		private System.Windows.Forms.Label bgcVaultAtRisk;
		private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
	}
}
