namespace SymbolGrid
{
	partial class SymbolEditor
	{
		private System.ComponentModel.IContainer components;
		private beeUI.beeTableLayoutPanel tlpDefParameters;
		private System.Windows.Forms.Label PointValueLabel;
		private System.Windows.Forms.Label TickLabel;
		private beeUI.beeDoubleInput numericPointValue;
		private beeUI.beeDoubleInput numMultiplier;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		
		void InitializeComponent() {
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolEditor));
		    this.ContentPanel = new DevComponents.DotNetBar.PanelEx();
		    this.tlpDefParameters = new beeUI.beeTableLayoutPanel();
		    this.SymbolLabel = new System.Windows.Forms.Label();
		    this.lbTicks = new System.Windows.Forms.Label();
		    this.TickLabel = new System.Windows.Forms.Label();
		    this.PointValueLabel = new System.Windows.Forms.Label();
		    this.numericPointValue = new beeUI.beeDoubleInput();
		    this.numMultiplier = new beeUI.beeDoubleInput();
		    this.TickCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		    this.BrokerCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		    this.btnOK = new DevComponents.DotNetBar.ButtonX();
		    this.btnCancel = new DevComponents.DotNetBar.ButtonX();
		    this.SymbolBox = new DevComponents.DotNetBar.Controls.TextBoxX();
		    this.LotSizeLabel = new System.Windows.Forms.Label();
		    this.ContentPanel.SuspendLayout();
		    this.tlpDefParameters.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.numericPointValue)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.numMultiplier)).BeginInit();
		    this.SuspendLayout();
		    // splashScreen
		    this.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
		    this.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    this.ContentPanel.Controls.Add(this.tlpDefParameters);
		    this.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
		    this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		    resources.ApplyResources(this.ContentPanel, "splashScreen");
		    this.ContentPanel.Name = "splashScreen";
		    this.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
		    this.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		    this.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		    this.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		    this.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.ContentPanel.Style.GradientAngle = 90;
		    // tlpDefParameters
		    this.tlpDefParameters.ColumnCount = 4;
		    this.tlpDefParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    this.tlpDefParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    this.tlpDefParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    this.tlpDefParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		    resources.ApplyResources(this.tlpDefParameters, "tlpDefParameters");
		    this.tlpDefParameters.Controls.Add(this.SymbolLabel, 0, 1);
		    this.tlpDefParameters.Controls.Add(this.lbTicks, 0, 4);
		    this.tlpDefParameters.Controls.Add(this.TickLabel, 0, 3);
		    this.tlpDefParameters.Controls.Add(this.PointValueLabel, 0, 2);
		    this.tlpDefParameters.Controls.Add(this.LotSizeLabel, 0, 5);
		    this.tlpDefParameters.Controls.Add(this.numericPointValue, 1, 2);
		    this.tlpDefParameters.Controls.Add(this.numMultiplier, 1, 3);
		    this.tlpDefParameters.Controls.Add(this.TickCombo, 1, 4);
		    this.tlpDefParameters.Controls.Add(this.BrokerCombo, 1, 5);
		    this.tlpDefParameters.Controls.Add(this.btnOK, 2, 7);
		    this.tlpDefParameters.Controls.Add(this.btnCancel, 3, 7);
		    this.tlpDefParameters.Controls.Add(this.SymbolBox, 1, 1);
		    this.tlpDefParameters.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tlpDefParameters.Name = "tlpDefParameters";
		    this.tlpDefParameters.RowCount = 8;
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tlpDefParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    // lbInstrument
		    resources.ApplyResources(this.SymbolLabel, "lbInstrument");
		    this.SymbolLabel.Name = "lbInstrument";
		    // lbTicks
		    resources.ApplyResources(this.lbTicks, "lbTicks");
		    this.lbTicks.Name = "lbTicks";
		    // label8
		    resources.ApplyResources(this.TickLabel, "label8");
		    this.TickLabel.Name = "label8";
		    // label7
		    resources.ApplyResources(this.PointValueLabel, "label7");
		    this.PointValueLabel.Name = "label7";
		    // lbCommission
		    resources.ApplyResources(this.LotSizeLabel, "lbCommission");
		    this.LotSizeLabel.Name = "lbCommission";
		    // numericPointValue
		    this.numericPointValue.BackgroundStyle.Class = "DateTimeInputBackground";
		    this.numericPointValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.numericPointValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		    this.tlpDefParameters.SetColumnSpan(this.numericPointValue, 3);
		    resources.ApplyResources(this.numericPointValue, "numericPointValue");
		    this.numericPointValue.Increment = 1D;
		    this.numericPointValue.MinValue = 0D;
		    this.numericPointValue.Name = "numericPointValue";
		    this.numericPointValue.ShowUpDown = true;
		    this.numericPointValue.Value = 1D;
		    // numMultiplier
		    this.numMultiplier.BackgroundStyle.Class = "DateTimeInputBackground";
		    this.numMultiplier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.numMultiplier.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		    this.tlpDefParameters.SetColumnSpan(this.numMultiplier, 3);
		    resources.ApplyResources(this.numMultiplier, "numMultiplier");
		    this.numMultiplier.Increment = 1D;
		    this.numMultiplier.MinValue = 0D;
		    this.numMultiplier.Name = "numMultiplier";
		    this.numMultiplier.ShowUpDown = true;
		    this.numMultiplier.Value = 1D;
		    // cmbTicks
		    this.tlpDefParameters.SetColumnSpan(this.TickCombo, 3);
		    this.TickCombo.DisplayMember = "Name";
		    resources.ApplyResources(this.TickCombo, "cmbTicks");
		    this.TickCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		    this.TickCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.TickCombo.FormattingEnabled = true;
		    this.TickCombo.Name = "cmbTicks";
		    this.TickCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    // cmbCommissions
		    this.tlpDefParameters.SetColumnSpan(this.BrokerCombo, 3);
		    this.BrokerCombo.DisplayMember = "Name";
		    resources.ApplyResources(this.BrokerCombo, "cmbCommissions");
		    this.BrokerCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		    this.BrokerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.BrokerCombo.FormattingEnabled = true;
		    this.BrokerCombo.Name = "cmbCommissions";
		    this.BrokerCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    // btnOK
		    this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		    resources.ApplyResources(this.btnOK, "btnOK");
		    this.btnOK.Name = "btnOK";
		    this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    // btnCancel
		    this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		    this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    resources.ApplyResources(this.btnCancel, "btnCancel");
		    this.btnCancel.Name = "btnCancel";
		    this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		    // textInstrument
		    this.SymbolBox.Border.Class = "TextBoxBorder";
		    this.SymbolBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.tlpDefParameters.SetColumnSpan(this.SymbolBox, 3);
		    resources.ApplyResources(this.SymbolBox, "textInstrument");
		    this.SymbolBox.Name = "textInstrument";
		    this.SymbolBox.PreventEnterBeep = true;
		    // frmSetupObbeno
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    resources.ApplyResources(this, "$this");
		    this.Controls.Add(this.ContentPanel);
		    this.DoubleBuffered = true;
		    this.Name = "frmSetupObbeno";
		    this.ContentPanel.ResumeLayout(false);
		    this.tlpDefParameters.ResumeLayout(false);
		    this.tlpDefParameters.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.numericPointValue)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.numMultiplier)).EndInit();
		    this.ResumeLayout(false);
		}
		private DevComponents.DotNetBar.PanelEx ContentPanel;
		private System.Windows.Forms.Label SymbolLabel;
		private DevComponents.DotNetBar.Controls.TextBoxX SymbolBox;
		private System.Windows.Forms.Label LotSizeLabel;
		private System.Windows.Forms.Label lbTicks;
		private DevComponents.DotNetBar.Controls.ComboBoxEx TickCombo;
		private DevComponents.DotNetBar.Controls.ComboBoxEx BrokerCombo;
	}
}
