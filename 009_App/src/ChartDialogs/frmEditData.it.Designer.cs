namespace ChartDialogs
{
	sealed partial class ObjectStyleEditor
	{
		private System.ComponentModel.IContainer Components = null;
		private DevComponents.DotNetBar.PanelEx BackgroundPanel;
		private beeUI.beeTableLayoutPanel LayoutPanel;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label ValueLabel;
		private System.Windows.Forms.Label ColorLabel;
		private DevComponents.DotNetBar.ColorPickerButton ColorButton;
		private DevComponents.Editors.IntegerInput WidthInput;
		private DevComponents.DotNetBar.Controls.ComboBoxEx ChartCombo;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((Components != null))
				{
					Components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectStyleEditor));
			this.BackgroundPanel = new DevComponents.DotNetBar.PanelEx();
			this.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.ValueLabel = new System.Windows.Forms.Label();
			this.ColorLabel = new System.Windows.Forms.Label();
			this.ColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.ChartCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.WidthInput = new DevComponents.Editors.IntegerInput();
			this.BackgroundPanel.SuspendLayout();
			this.LayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WidthInput)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.BackgroundPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.BackgroundPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.BackgroundPanel.Controls.Add(this.LayoutPanel);
			this.BackgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.BackgroundPanel, "panelEx1");
			this.BackgroundPanel.Name = "panelEx1";
			this.BackgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.BackgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.BackgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.BackgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.BackgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.BackgroundPanel.Style.GradientAngle = 90;
			// 
			// beeTableLayoutPanel1
			// 
			this.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.LayoutPanel, "beeTableLayoutPanel1");
			this.LayoutPanel.Controls.Add(this.TitleLabel, 1, 3);
			this.LayoutPanel.Controls.Add(this.ValueLabel, 1, 2);
			this.LayoutPanel.Controls.Add(this.ColorLabel, 1, 1);
			this.LayoutPanel.Controls.Add(this.ColorButton, 3, 1);
			this.LayoutPanel.Controls.Add(this.ChartCombo, 3, 2);
			this.LayoutPanel.Controls.Add(this.WidthInput, 3, 3);
			this.LayoutPanel.Name = "beeTableLayoutPanel1";
			// 
			// lblUP
			// 
			resources.ApplyResources(this.TitleLabel, "lblUP");
			this.LayoutPanel.SetColumnSpan(this.TitleLabel, 2);
			this.TitleLabel.Name = "lblUP";
			// 
			// lblDN
			// 
			resources.ApplyResources(this.ValueLabel, "lblDN");
			this.LayoutPanel.SetColumnSpan(this.ValueLabel, 2);
			this.ValueLabel.Name = "lblDN";
			// 
			// label1
			// 
			resources.ApplyResources(this.ColorLabel, "label1");
			this.LayoutPanel.SetColumnSpan(this.ColorLabel, 2);
			this.ColorLabel.Name = "label1";
			// 
			// cbColor
			// 
			this.ColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.ColorButton, "cbColor");
			this.ColorButton.Image = ((System.Drawing.Image)(resources.GetObject("cbColor.Image")));
			this.ColorButton.Name = "cbColor";
			this.ColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.ColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbLineStyle
			// 
			this.LayoutPanel.SetColumnSpan(this.ChartCombo, 2);
			this.ChartCombo.DisplayMember = "Text";
			resources.ApplyResources(this.ChartCombo, "cbLineStyle");
			this.ChartCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ChartCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ChartCombo.ForeColor = System.Drawing.Color.Black;
			this.ChartCombo.FormattingEnabled = true;
			this.ChartCombo.Name = "cbLineStyle";
			this.ChartCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// integerInput1
			// 
			// 
			// 
			// 
			this.WidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.WidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.WidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.LayoutPanel.SetColumnSpan(this.WidthInput, 2);
			resources.ApplyResources(this.WidthInput, "integerInput1");
			this.WidthInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			this.WidthInput.MaxValue = 50;
			this.WidthInput.MinValue = 1;
			this.WidthInput.Name = "integerInput1";
			this.WidthInput.ShowUpDown = true;
			this.WidthInput.Value = 1;
			// 
			// frmEditData_WAVE_it
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BackgroundPanel);
			this.DoubleBuffered = true;
			this.Name = "frmEditData_WAVE_it";
			this.BackgroundPanel.ResumeLayout(false);
			this.LayoutPanel.ResumeLayout(false);
			this.LayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.WidthInput)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
