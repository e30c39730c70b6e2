namespace PortfolioCharts
{
	partial class ExposureSettingsControl
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExposureSettingsControl));
			this.panelExposure = new beeUI.beeTableLayoutPanel();
			this.designerControls.ValueLabel = new System.Windows.Forms.Label();
			this.labelTransparency = new System.Windows.Forms.Label();
			this.labelBackgroundTop = new System.Windows.Forms.Label();
			this.designerControls.ScaleLabel = new System.Windows.Forms.Label();
			this.designerControls.ThresholdLabel = new System.Windows.Forms.Label();
			this.designerControls.DirectLabel = new System.Windows.Forms.Label();
			this.designerControls.InverseLabel = new System.Windows.Forms.Label();
			this.labelOutcomeCall = new System.Windows.Forms.Label();
			this.designerControls.LayoutPanel = new System.Windows.Forms.Label();
			this.designerControls.DirectColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorBackgroundBottom = new DevComponents.DotNetBar.ColorPickerButton();
			this.designerControls.MaxDirectColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
			this.designerControls.ColorPanel = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorIncome = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorOutcomeCall = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorRisk = new DevComponents.DotNetBar.ColorPickerButton();
			this.inputIncomeTransparency = new DevComponents.Editors.IntegerInput();
			this.designerControls.ThresholdInput = new DevComponents.Editors.IntegerInput();
			this.inputRiskTransparency = new DevComponents.Editors.IntegerInput();
			this.labelOutcomePut = new System.Windows.Forms.Label();
			this.designerControls.NonCorrelatedColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
			this.designerControls.CountInput = new DevComponents.Editors.IntegerInput();
			this.designerControls.NoteLabel = new System.Windows.Forms.Label();
			this.designerControls.BaseColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
			this.groupPanel = new DevComponents.DotNetBar.PanelEx();
			this.panelExposure.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inputIncomeTransparency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.designerControls.ThresholdInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inputRiskTransparency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.designerControls.CountInput)).BeginInit();
			this.groupPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelExposure
			// 
			this.panelExposure.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.panelExposure, "panelExposure");
			this.panelExposure.Controls.Add(this.designerControls.ValueLabel, 2, 1);
			this.panelExposure.Controls.Add(this.labelTransparency, 3, 1);
			this.panelExposure.Controls.Add(this.labelBackgroundTop, 1, 2);
			this.panelExposure.Controls.Add(this.designerControls.ScaleLabel, 1, 3);
			this.panelExposure.Controls.Add(this.designerControls.ThresholdLabel, 1, 4);
			this.panelExposure.Controls.Add(this.designerControls.DirectLabel, 1, 5);
			this.panelExposure.Controls.Add(this.designerControls.InverseLabel, 1, 7);
			this.panelExposure.Controls.Add(this.labelOutcomeCall, 1, 8);
			this.panelExposure.Controls.Add(this.designerControls.LayoutPanel, 1, 10);
			this.panelExposure.Controls.Add(this.designerControls.DirectColorPicker, 2, 2);
			this.panelExposure.Controls.Add(this.colorBackgroundBottom, 2, 3);
			this.panelExposure.Controls.Add(this.designerControls.MaxDirectColorPicker, 2, 4);
			this.panelExposure.Controls.Add(this.designerControls.ColorPanel, 2, 5);
			this.panelExposure.Controls.Add(this.colorIncome, 2, 7);
			this.panelExposure.Controls.Add(this.colorOutcomeCall, 2, 8);
			this.panelExposure.Controls.Add(this.colorRisk, 2, 10);
			this.panelExposure.Controls.Add(this.inputIncomeTransparency, 3, 7);
			this.panelExposure.Controls.Add(this.designerControls.ThresholdInput, 3, 8);
			this.panelExposure.Controls.Add(this.inputRiskTransparency, 3, 10);
			this.panelExposure.Controls.Add(this.labelOutcomePut, 1, 9);
			this.panelExposure.Controls.Add(this.designerControls.NonCorrelatedColorPicker, 2, 9);
			this.panelExposure.Controls.Add(this.designerControls.CountInput, 3, 9);
			this.panelExposure.Controls.Add(this.designerControls.NoteLabel, 1, 6);
			this.panelExposure.Controls.Add(this.designerControls.BaseColorPicker, 2, 6);
			this.panelExposure.Name = "panelExposure";
			// 
			// ValueLabel
			// 
			resources.ApplyResources(this.designerControls.ValueLabel, "labelSkew");
			this.designerControls.ValueLabel.Name = "labelSkew";
			// 
			// labelTransparency
			// 
			resources.ApplyResources(this.labelTransparency, "labelTransparency");
			this.labelTransparency.Name = "labelTransparency";
			// 
			// labelBackgroundTop
			// 
			resources.ApplyResources(this.labelBackgroundTop, "label2");
			this.labelBackgroundTop.Name = "label2";
			// 
			// ScaleLabel
			// 
			resources.ApplyResources(this.designerControls.ScaleLabel, "ScaleLabel");
			this.designerControls.ScaleLabel.Name = "ScaleLabel";
			// 
			// ThresholdLabel
			// 
			resources.ApplyResources(this.designerControls.ThresholdLabel, "ThresholdLabel");
			this.designerControls.ThresholdLabel.Name = "ThresholdLabel";
			// 
			// DirectLabel
			// 
			resources.ApplyResources(this.designerControls.DirectLabel, "DirectLabel");
			this.designerControls.DirectLabel.Name = "DirectLabel";
			// 
			// InverseLabel
			// 
			resources.ApplyResources(this.designerControls.InverseLabel, "InverseLabel");
			this.designerControls.InverseLabel.Name = "InverseLabel";
			// 
			// labelOutcomeCall
			// 
			resources.ApplyResources(this.labelOutcomeCall, "labelIncomes");
			this.labelOutcomeCall.Name = "labelIncomes";
			// 
			// LayoutPanel
			// 
			resources.ApplyResources(this.designerControls.LayoutPanel, "labelOutcomes");
			this.designerControls.LayoutPanel.Name = "labelOutcomes";
			// 
			// DirectColorPicker
			// 
			this.designerControls.DirectColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.designerControls.DirectColorPicker, "DirectColorPicker");
			this.designerControls.DirectColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("DirectColorPicker.Image")));
			this.designerControls.DirectColorPicker.Name = "DirectColorPicker";
			this.designerControls.DirectColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.designerControls.DirectColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorBackgroundBottom
			// 
			this.colorBackgroundBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorBackgroundBottom, "colorBackgroundBottom");
			this.colorBackgroundBottom.Image = ((System.Drawing.Image)(resources.GetObject("colorBackgroundBottom.Image")));
			this.colorBackgroundBottom.Name = "colorBackgroundBottom";
			this.colorBackgroundBottom.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorBackgroundBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// MaxDirectColorPicker
			// 
			this.designerControls.MaxDirectColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.designerControls.MaxDirectColorPicker, "MaxDirectColorPicker");
			this.designerControls.MaxDirectColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("MaxDirectColorPicker.Image")));
			this.designerControls.MaxDirectColorPicker.Name = "MaxDirectColorPicker";
			this.designerControls.MaxDirectColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.designerControls.MaxDirectColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ColorPanel
			// 
			this.designerControls.ColorPanel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.designerControls.ColorPanel, "ColorPanel");
			this.designerControls.ColorPanel.Image = ((System.Drawing.Image)(resources.GetObject("ColorPanel.Image")));
			this.designerControls.ColorPanel.Name = "ColorPanel";
			this.designerControls.ColorPanel.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.designerControls.ColorPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorIncome
			// 
			this.colorIncome.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorIncome, "colorIncome");
			this.colorIncome.Image = ((System.Drawing.Image)(resources.GetObject("colorIncome.Image")));
			this.colorIncome.Name = "colorIncome";
			this.colorIncome.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorIncome.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorOutcomeCall
			// 
			this.colorOutcomeCall.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorOutcomeCall, "colorOutcomeCall");
			this.colorOutcomeCall.Image = ((System.Drawing.Image)(resources.GetObject("colorOutcomeCall.Image")));
			this.colorOutcomeCall.Name = "colorOutcomeCall";
			this.colorOutcomeCall.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorOutcomeCall.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorRisk
			// 
			this.colorRisk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorRisk, "colorRisk");
			this.colorRisk.Image = ((System.Drawing.Image)(resources.GetObject("colorRisk.Image")));
			this.colorRisk.Name = "colorRisk";
			this.colorRisk.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorRisk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// inputIncomeTransparency
			// 
			// 
			// 
			// 
			this.inputIncomeTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.inputIncomeTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.inputIncomeTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.inputIncomeTransparency, "inputIncomeTransparency");
			this.inputIncomeTransparency.MaxValue = 255;
			this.inputIncomeTransparency.MinValue = 0;
			this.inputIncomeTransparency.Name = "inputIncomeTransparency";
			this.inputIncomeTransparency.ShowUpDown = true;
			this.inputIncomeTransparency.Value = 255;
			// 
			// ThresholdInput
			// 
			// 
			// 
			// 
			this.designerControls.ThresholdInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.designerControls.ThresholdInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.designerControls.ThresholdInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.designerControls.ThresholdInput, "ThresholdInput");
			this.designerControls.ThresholdInput.MaxValue = 255;
			this.designerControls.ThresholdInput.MinValue = 0;
			this.designerControls.ThresholdInput.Name = "ThresholdInput";
			this.designerControls.ThresholdInput.ShowUpDown = true;
			this.designerControls.ThresholdInput.Value = 255;
			// 
			// inputRiskTransparency
			// 
			// 
			// 
			// 
			this.inputRiskTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.inputRiskTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.inputRiskTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.inputRiskTransparency, "inputRiskTransparency");
			this.inputRiskTransparency.MaxValue = 255;
			this.inputRiskTransparency.MinValue = 0;
			this.inputRiskTransparency.Name = "inputRiskTransparency";
			this.inputRiskTransparency.ShowUpDown = true;
			this.inputRiskTransparency.Value = 255;
			// 
			// labelOutcomePut
			// 
			resources.ApplyResources(this.labelOutcomePut, "labelOutcomePut");
			this.labelOutcomePut.Name = "labelOutcomePut";
			// 
			// NonCorrelatedColorPicker
			// 
			this.designerControls.NonCorrelatedColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.designerControls.NonCorrelatedColorPicker, "NonCorrelatedColorPicker");
			this.designerControls.NonCorrelatedColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("NonCorrelatedColorPicker.Image")));
			this.designerControls.NonCorrelatedColorPicker.Name = "NonCorrelatedColorPicker";
			this.designerControls.NonCorrelatedColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.designerControls.NonCorrelatedColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// CountInput
			// 
			// 
			// 
			// 
			this.designerControls.CountInput.BackgroundStyle.Class = "DateTimeInputBackground";
			this.designerControls.CountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.designerControls.CountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.designerControls.CountInput, "CountInput");
			this.designerControls.CountInput.MaxValue = 255;
			this.designerControls.CountInput.MinValue = 0;
			this.designerControls.CountInput.Name = "CountInput";
			this.designerControls.CountInput.ShowUpDown = true;
			this.designerControls.CountInput.Value = 255;
			// 
			// NoteLabel
			// 
			resources.ApplyResources(this.designerControls.NoteLabel, "NoteLabel");
			this.designerControls.NoteLabel.Name = "NoteLabel";
			// 
			// BaseColorPicker
			// 
			this.designerControls.BaseColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.designerControls.BaseColorPicker, "BaseColorPicker");
			this.designerControls.BaseColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("BaseColorPicker.Image")));
			this.designerControls.BaseColorPicker.Name = "BaseColorPicker";
			this.designerControls.BaseColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.designerControls.BaseColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// groupPanel
			// 
			this.groupPanel.CanvasColor = System.Drawing.Color.Empty;
			this.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupPanel.Controls.Add(this.panelExposure);
			this.groupPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.groupPanel, "groupPanel2");
			this.groupPanel.Name = "groupPanel2";
			this.groupPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.groupPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.groupPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel.Style.GradientAngle = 90;
			// 
			// ExposureSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupPanel);
			this.Name = "ExposureSettingsControl";
			this.panelExposure.ResumeLayout(false);
			this.panelExposure.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.inputIncomeTransparency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.designerControls.ThresholdInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inputRiskTransparency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.designerControls.CountInput)).EndInit();
			this.groupPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
