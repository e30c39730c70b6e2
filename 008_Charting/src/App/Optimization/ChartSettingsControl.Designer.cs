namespace App.Optimization
{
	partial class ChartSettingsControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSettingsControl));
			this.MainPanel = new DevComponents.DotNetBar.PanelEx();
			this.BarCountInput = new DevComponents.Editors.IntegerInput();
			this.PeriodComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.MonthlyItem = new DevComponents.Editors.ComboItem();
			this.FourthItem = new DevComponents.Editors.ComboItem();
			this.WeeklyItem = new DevComponents.Editors.ComboItem();
			this.DailyItem = new DevComponents.Editors.ComboItem();
			this.FirstItem = new DevComponents.Editors.ComboItem();
			this.ColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
			this.HintLabel = new System.Windows.Forms.Label();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.PeriodLabel = new System.Windows.Forms.Label();
			this.BarCountLabel = new System.Windows.Forms.Label();
			this.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.MainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BarCountInput)).BeginInit();
			this.LayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainPanel
			// 
			this.MainPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.MainPanel.Controls.Add(this.LayoutPanel);
			this.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.MainPanel, "MainPanel");
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.MainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.MainPanel.Style.GradientAngle = 90;
			// 
			// BarCountInput
			// 
			this.BarCountInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.BarCountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.BarCountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.LayoutPanel.SetColumnSpan(this.BarCountInput, 2);
			resources.ApplyResources(this.BarCountInput, "BarCountInput");
			this.BarCountInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
			this.BarCountInput.MaxValue = 50;
			this.BarCountInput.MinValue = 1;
			this.BarCountInput.Name = "BarCountInput";
			this.BarCountInput.ShowUpDown = true;
			this.BarCountInput.Value = 1;
			// 
			// PeriodComboBox
			// 
			this.LayoutPanel.SetColumnSpan(this.PeriodComboBox, 2);
			this.PeriodComboBox.DisplayMember = "Text";
			resources.ApplyResources(this.PeriodComboBox, "PeriodComboBox");
			this.PeriodComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.PeriodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PeriodComboBox.FormattingEnabled = true;
			this.PeriodComboBox.Items.AddRange(new object[] {
            this.FirstItem,
            this.DailyItem,
            this.WeeklyItem,
            this.FourthItem,
            this.MonthlyItem});
			this.PeriodComboBox.Name = "PeriodComboBox";
			this.PeriodComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// MonthlyItem
			// 
			resources.ApplyResources(this.MonthlyItem, "MonthlyItem");
			// 
			// FourthItem
			// 
			resources.ApplyResources(this.FourthItem, "FourthItem");
			// 
			// WeeklyItem
			// 
			resources.ApplyResources(this.WeeklyItem, "WeeklyItem");
			// 
			// DailyItem
			// 
			resources.ApplyResources(this.DailyItem, "DailyItem");
			// 
			// FirstItem
			// 
			resources.ApplyResources(this.FirstItem, "FirstItem");
			// 
			// ColorPicker
			// 
			this.ColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.ColorPicker, "ColorPicker");
			this.ColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ColorPicker.Image")));
			this.ColorPicker.Name = "ColorPicker";
			this.ColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.ColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// HintLabel
			// 
			resources.ApplyResources(this.HintLabel, "HintLabel");
			this.LayoutPanel.SetColumnSpan(this.HintLabel, 2);
			this.HintLabel.Name = "HintLabel";
			// 
			// TitleLabel
			// 
			resources.ApplyResources(this.TitleLabel, "TitleLabel");
			this.LayoutPanel.SetColumnSpan(this.TitleLabel, 2);
			this.TitleLabel.Name = "TitleLabel";
			// 
			// PeriodLabel
			// 
			resources.ApplyResources(this.PeriodLabel, "PeriodLabel");
			this.LayoutPanel.SetColumnSpan(this.PeriodLabel, 2);
			this.PeriodLabel.Name = "PeriodLabel";
			// 
			// BarCountLabel
			// 
			resources.ApplyResources(this.BarCountLabel, "BarCountLabel");
			this.LayoutPanel.SetColumnSpan(this.BarCountLabel, 2);
			this.BarCountLabel.Name = "BarCountLabel";
			// 
			// LayoutPanel
			// 
			this.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.LayoutPanel, "LayoutPanel");
			this.LayoutPanel.Controls.Add(this.BarCountLabel, 1, 3);
			this.LayoutPanel.Controls.Add(this.PeriodLabel, 1, 2);
			this.LayoutPanel.Controls.Add(this.TitleLabel, 1, 1);
			this.LayoutPanel.Controls.Add(this.HintLabel, 1, 4);
			this.LayoutPanel.Controls.Add(this.ColorPicker, 4, 1);
			this.LayoutPanel.Controls.Add(this.PeriodComboBox, 4, 2);
			this.LayoutPanel.Controls.Add(this.BarCountInput, 4, 3);
			this.LayoutPanel.Controls.Add(this.EnableCheckBox, 4, 4);
			this.LayoutPanel.Name = "LayoutPanel";
			// 
			// EnableCheckBox
			// 
			this.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.LayoutPanel.SetColumnSpan(this.EnableCheckBox, 2);
			resources.ApplyResources(this.EnableCheckBox, "EnableCheckBox");
			this.EnableCheckBox.Name = "EnableCheckBox";
			this.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ChartSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MainPanel);
			this.DoubleBuffered = true;
			this.Name = "ChartSettingsControl";
			this.MainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BarCountInput)).EndInit();
			this.LayoutPanel.ResumeLayout(false);
			this.LayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		private DevComponents.DotNetBar.PanelEx MainPanel;
		private beeUI.beeTableLayoutPanel LayoutPanel;
		private System.Windows.Forms.Label BarCountLabel;
		private System.Windows.Forms.Label PeriodLabel;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label HintLabel;
		private DevComponents.DotNetBar.ColorPickerButton ColorPicker;
		private DevComponents.DotNetBar.Controls.ComboBoxEx PeriodComboBox;
		private DevComponents.Editors.ComboItem FirstItem;
		private DevComponents.Editors.ComboItem DailyItem;
		private DevComponents.Editors.ComboItem WeeklyItem;
		private DevComponents.Editors.ComboItem FourthItem;
		private DevComponents.Editors.ComboItem MonthlyItem;
		private DevComponents.Editors.IntegerInput BarCountInput;
		private DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
	}
}
