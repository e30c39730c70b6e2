namespace App.ChartSettings
{
	partial class ObjectPropertiesPanel
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPropertiesPanel));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutPanel3 = new beeUI.beeTableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.labelX9 = new System.Windows.Forms.Label();
			this.labelX5 = new System.Windows.Forms.Label();
			this.btnColorS = new DevComponents.DotNetBar.ColorPickerButton();
			this.cbAlert = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.spinAlertBars = new DevComponents.Editors.IntegerInput();
			this.panelEx1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinAlertBars)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tableLayoutPanel3);
			this.panelEx1.DisabledColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.label5, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.labelX9, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.labelX5, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.btnColorS, 3, 1);
			this.tableLayoutPanel3.Controls.Add(this.cbAlert, 3, 2);
			this.tableLayoutPanel3.Controls.Add(this.spinAlertBars, 3, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.tableLayoutPanel3.SetColumnSpan(this.label5, 2);
			this.label5.Name = "label5";
			// 
			// labelX9
			// 
			resources.ApplyResources(this.labelX9, "labelX9");
			this.tableLayoutPanel3.SetColumnSpan(this.labelX9, 2);
			this.labelX9.Name = "labelX9";
			// 
			// labelX5
			// 
			resources.ApplyResources(this.labelX5, "labelX5");
			this.tableLayoutPanel3.SetColumnSpan(this.labelX5, 2);
			this.labelX5.Name = "labelX5";
			// 
			// btnColorS
			// 
			this.btnColorS.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnColorS, "btnColorS");
			this.btnColorS.Image = ((System.Drawing.Image)(resources.GetObject("btnColorS.Image")));
			this.btnColorS.Name = "btnColorS";
			this.btnColorS.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnColorS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbAlert
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.cbAlert, 2);
			this.cbAlert.DisplayMember = "Text";
			resources.ApplyResources(this.cbAlert, "cbAlert");
			this.cbAlert.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbAlert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAlert.ForeColor = System.Drawing.Color.Black;
			this.cbAlert.FormattingEnabled = true;
			this.cbAlert.Name = "cbAlert";
			this.cbAlert.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// spinAlertBars
			// 
			// 
			// 
			// 
			this.spinAlertBars.BackgroundStyle.Class = "DateTimeInputBackground";
			this.spinAlertBars.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.spinAlertBars.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.tableLayoutPanel3.SetColumnSpan(this.spinAlertBars, 2);
			resources.ApplyResources(this.spinAlertBars, "spinAlertBars");
			this.spinAlertBars.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			this.spinAlertBars.MaxValue = 50;
			this.spinAlertBars.MinValue = 1;
			this.spinAlertBars.Name = "spinAlertBars";
			this.spinAlertBars.ShowUpDown = true;
			this.spinAlertBars.Value = 1;
			// 
			// ctlObjectPropertiesAlert
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.Name = "ctlObjectPropertiesAlert";
			this.panelEx1.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinAlertBars)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.DotNetBar.PanelEx panelEx1;
		private beeUI.beeTableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelX9;
		private System.Windows.Forms.Label labelX5;
		private DevComponents.DotNetBar.ColorPickerButton btnColorS;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbAlert;
		private DevComponents.Editors.IntegerInput spinAlertBars;

	}
}
