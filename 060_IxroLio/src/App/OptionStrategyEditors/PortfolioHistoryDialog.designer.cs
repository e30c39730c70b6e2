using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System.Drawing;
using System.Windows.Forms;

namespace App.OptionStrategyEditors
{
	internal sealed partial class PortfolioHistoryDialog : DevComponents.DotNetBar.Metro.MetroForm
	{
private void InitializeComponent()
{
System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioHistoryDialog));
panelEx1 = new DevComponents.DotNetBar.PanelEx();
tableLayoutPanel = new beeTableLayoutPanel();
lblTimeToExpiry = new global::System.Windows.Forms.Label();
lblUser1 = new global::System.Windows.Forms.Label();
txtVolumeRequested = new beeDoubleInput();
qa_btn_Submit = new DevComponents.DotNetBar.ButtonX();
quoteRequest = new DevComponents.DotNetBar.ButtonX();
panelEx1.SuspendLayout();
tableLayoutPanel.SuspendLayout();
((System.ComponentModel.ISupportInitialize)txtVolumeRequested).BeginInit();
SuspendLayout();
panelEx1.CanvasColor = Color.Empty;
panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
panelEx1.Controls.Add(tableLayoutPanel);
panelEx1.DisabledBackColor = Color.Empty;
componentResourceManager.ApplyResources(panelEx1, "panelEx1");
panelEx1.Name = "panelEx1";
panelEx1.Style.Alignment = StringAlignment.Center;
panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
panelEx1.Style.Border = eBorderType.SingleLine;
panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
panelEx1.Style.GradientAngle = 90;
componentResourceManager.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
tableLayoutPanel.Controls.Add(lblTimeToExpiry, 0, 0);
tableLayoutPanel.Controls.Add(lblUser1, 0, 2);
tableLayoutPanel.Controls.Add(txtVolumeRequested, 1, 2);
tableLayoutPanel.Controls.Add(qa_btn_Submit, 1, 4);
tableLayoutPanel.Controls.Add(quoteRequest, 2, 4);
tableLayoutPanel.Name = "tableLayoutPanel";
componentResourceManager.ApplyResources(lblTimeToExpiry, "lblTimeToExpiry");
tableLayoutPanel.SetColumnSpan(lblTimeToExpiry, 3);
lblTimeToExpiry.Name = "lblTimeToExpiry";
componentResourceManager.ApplyResources(lblUser1, "lblUser1");
lblUser1.Name = "lblUser1";
txtVolumeRequested.AllowEmptyState = false;
txtVolumeRequested.BackgroundStyle.Class = "";
txtVolumeRequested.BackgroundStyle.CornerType = eCornerType.Square;
txtVolumeRequested.ButtonFreeText.Shortcut = eShortcut.F2;
tableLayoutPanel.SetColumnSpan(txtVolumeRequested, 2);
txtVolumeRequested.DisplayFormat = "";
componentResourceManager.ApplyResources(txtVolumeRequested, "txtVolumeRequested");
txtVolumeRequested.Increment = 1D;
txtVolumeRequested.Name = "txtVolumeRequested";
txtVolumeRequested.ShowUpDown = true;
qa_btn_Submit.AccessibleRole = AccessibleRole.PushButton;
qa_btn_Submit.DialogResult = DialogResult.OK;
componentResourceManager.ApplyResources(qa_btn_Submit, "qa_btn_Submit");
qa_btn_Submit.Name = "qa_btn_Submit";
qa_btn_Submit.Style = eDotNetBarStyle.StyleManagerControlled;
quoteRequest.AccessibleRole = AccessibleRole.PushButton;
quoteRequest.DialogResult = DialogResult.Cancel;
componentResourceManager.ApplyResources(quoteRequest, "quoteRequest");
quoteRequest.Name = "quoteRequest";
quoteRequest.Style = eDotNetBarStyle.StyleManagerControlled;
componentResourceManager.ApplyResources(this, "$this");
AutoScaleMode = AutoScaleMode.Font;
Controls.Add(panelEx1);
DoubleBuffered = true;
FormBorderStyle = FormBorderStyle.FixedSingle;
MaximizeBox = false;
MinimizeBox = false;
Name = "PortfolioHistoryDialog";
panelEx1.ResumeLayout(false);
tableLayoutPanel.ResumeLayout(false);
tableLayoutPanel.PerformLayout();
((System.ComponentModel.ISupportInitialize)txtVolumeRequested).EndInit();
ResumeLayout(false);
}


private System.ComponentModel.IContainer components = null;
private PanelEx panelEx1;
private beeTableLayoutPanel tableLayoutPanel;
private global::System.Windows.Forms.Label lblTimeToExpiry;
private global::System.Windows.Forms.Label lblUser1;
private beeDoubleInput txtVolumeRequested;
private ButtonX qa_btn_Submit;
private ButtonX quoteRequest;
}
}
