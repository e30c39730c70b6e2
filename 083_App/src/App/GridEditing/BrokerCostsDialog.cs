/*
 * Shows a fixed-size dialog with a label, an integer input that starts at 1 with a minimum of 1,
 * and two buttons that set the form's dialog result. The layout code fills a control holder that
 * the constructor creates first, and ReadQuantity reads the input from it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.GridEditing
{
	internal sealed partial class BrokerCostsDialog : DevComponents.DotNetBar.Metro.MetroForm
	{
		private System.ComponentModel.IContainer components;

		public BrokerCostsDialog()
		{
			// This must run before InitializeComponent, which assigns the input and both buttons
			// into this holder and would otherwise dereference null.
			m_amountControls = new SymbolManager2.Resources.Forms.FormBrokerCosts.AmountControls();
			InitializeComponent();
			object iconFile = "RIB.ICO";
			// A relative path resolves against the process's current directory, so the icon is
			// applied only when it is found there.
			if (System.IO.File.Exists((string)iconFile))
			{
				this.Icon = new Icon((string)iconFile);
			}
		}

		public int ReadQuantity() => m_amountControls.AmountInput.Value;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(BrokerCostsDialog));
			m_panel = new DevComponents.DotNetBar.PanelEx();
			m_tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			m_label = new Label();
			m_amountControls.AmountInput = new DevComponents.Editors.IntegerInput();
			m_amountControls.OkButton = new DevComponents.DotNetBar.ButtonX();
			m_amountControls.ApplyButton = new DevComponents.DotNetBar.ButtonX();
			m_panel.SuspendLayout();
			m_tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_amountControls.AmountInput).BeginInit();
			SuspendLayout();
			// 
			// m_panel
			// 
			m_panel.CanvasColor = Color.Empty;
			m_panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			m_panel.Controls.Add(m_tableLayoutPanel);
			m_panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(m_panel, "m_panel");
			m_panel.Name = "m_panel";
			m_panel.Style.Alignment = StringAlignment.Center;
			m_panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			m_panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			m_panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			m_panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			m_panel.Style.GradientAngle = 90;
			// 
			// m_tableLayoutPanel
			// 
			resources.ApplyResources(m_tableLayoutPanel, "m_tableLayoutPanel");
			// the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
			// spanning cell without them): the fewest the cells below need (columns 1-3, rows 1-3)
			m_tableLayoutPanel.ColumnCount = 4;
			m_tableLayoutPanel.RowCount = 4;
			m_tableLayoutPanel.Controls.Add(m_label, 1, 1);
			m_tableLayoutPanel.Controls.Add(m_amountControls.AmountInput, 2, 1);
			m_tableLayoutPanel.Controls.Add(m_amountControls.OkButton, 2, 3);
			m_tableLayoutPanel.Controls.Add(m_amountControls.ApplyButton, 3, 3);
			m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			// 
			// m_label
			// 
			resources.ApplyResources(m_label, "m_label");
			m_label.Name = "m_label";
			// 
			// m_numericInput
			// 
			// 
			// 
			// 
			m_amountControls.AmountInput.BackgroundStyle.Class = "DateTimeInputBackground";
			m_amountControls.AmountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			m_amountControls.AmountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			m_tableLayoutPanel.SetColumnSpan(m_amountControls.AmountInput, 2);
			resources.ApplyResources(m_amountControls.AmountInput, "m_numericInput");
			m_amountControls.AmountInput.MinValue = 1;
			m_amountControls.AmountInput.Name = "m_numericInput";
			m_amountControls.AmountInput.ShowUpDown = true;
			m_amountControls.AmountInput.Value = 1;
			// 
			// m_commissionHelpButton
			// 
			m_amountControls.OkButton.AccessibleRole = AccessibleRole.PushButton;
			m_amountControls.OkButton.DialogResult = DialogResult.OK;
			resources.ApplyResources(m_amountControls.OkButton, "m_commissionHelpButton");
			m_amountControls.OkButton.Name = "m_commissionHelpButton";
			m_amountControls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// m_CancelButton
			// 
			m_amountControls.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
			m_amountControls.ApplyButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(m_amountControls.ApplyButton, "m_CancelButton");
			m_amountControls.ApplyButton.Name = "m_CancelButton";
			m_amountControls.ApplyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// FormBrokerCosts
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_panel);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormBrokerCosts";
			m_panel.ResumeLayout(false);
			m_tableLayoutPanel.ResumeLayout(false);
			m_tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)m_amountControls.AmountInput).EndInit();
			ResumeLayout(false);
		}

		private DevComponents.DotNetBar.PanelEx m_panel;
		private beeUI.beeTableLayoutPanel m_tableLayoutPanel;
		private Label m_label;
		private SymbolManager2.Resources.Forms.FormBrokerCosts.AmountControls m_amountControls;
	}
}
