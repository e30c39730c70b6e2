using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace App.ChartSettings
{
	partial class EquiVolumeStyleForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EquiVolumeStyleForm));
			panelEx1 = new PanelEx();
			tableLayoutPanel1 = new beeTableLayoutPanel();
			labelX8 = new Label();
			labelX6 = new Label();
			labelX3 = new Label();
			labelX7 = new Label();
			checkLastPriceLine = new CheckBoxX();
			btnLastPriceLineColor = new ColorPickerButton();
			SizeInput = new IntegerInput();
			SizeComboBox = new ComboBoxEx();
			labelTextColor = new Label();
			SizeLabel = new Label();
			labelX1 = new Label();
			labelX4 = new Label();
			labelX5 = new Label();
			SizeColorPicker = new ColorPickerButton();
			SizeBorderColorPicker = new ColorPickerButton();
			chkEquiVolume = new CheckBoxX();
			comboBoxExChartType = new ColorPickerButton();
			comboBoxExChartPeriod = new ColorPickerButton();
			panelEx1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(SizeInput)).BeginInit();
			SuspendLayout();
			// 
			// panelEx1
			// 
			panelEx1.CanvasColor = Color.Empty;
			panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(tableLayoutPanel1);
			panelEx1.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelEx1, "panelEx1");
			panelEx1.Name = "panelEx1";
			panelEx1.Style.Alignment = StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx1.Style.Border = eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(labelX8, 1, 6);
			tableLayoutPanel1.Controls.Add(labelX6, 1, 7);
			tableLayoutPanel1.Controls.Add(labelX3, 1, 8);
			tableLayoutPanel1.Controls.Add(labelX7, 1, 9);
			tableLayoutPanel1.Controls.Add(checkLastPriceLine, 3, 6);
			tableLayoutPanel1.Controls.Add(btnLastPriceLineColor, 3, 7);
			tableLayoutPanel1.Controls.Add(SizeInput, 3, 8);
			tableLayoutPanel1.Controls.Add(SizeComboBox, 3, 9);
			tableLayoutPanel1.Controls.Add(labelTextColor, 1, 0);
			tableLayoutPanel1.Controls.Add(SizeLabel, 1, 1);
			tableLayoutPanel1.Controls.Add(labelX1, 1, 2);
			tableLayoutPanel1.Controls.Add(labelX4, 1, 3);
			tableLayoutPanel1.Controls.Add(labelX5, 1, 4);
			tableLayoutPanel1.Controls.Add(SizeColorPicker, 3, 0);
			tableLayoutPanel1.Controls.Add(SizeBorderColorPicker, 3, 1);
			tableLayoutPanel1.Controls.Add(chkEquiVolume, 3, 2);
			tableLayoutPanel1.Controls.Add(comboBoxExChartType, 3, 3);
			tableLayoutPanel1.Controls.Add(comboBoxExChartPeriod, 3, 4);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// labelX8
			// 
			resources.ApplyResources(labelX8, "labelX8");
			tableLayoutPanel1.SetColumnSpan(labelX8, 2);
			labelX8.Name = "labelX8";
			// 
			// labelX6
			// 
			resources.ApplyResources(labelX6, "labelX6");
			tableLayoutPanel1.SetColumnSpan(labelX6, 2);
			labelX6.Name = "labelX6";
			// 
			// labelX3
			// 
			resources.ApplyResources(labelX3, "labelX3");
			tableLayoutPanel1.SetColumnSpan(labelX3, 2);
			labelX3.Name = "labelX3";
			// 
			// labelX7
			// 
			resources.ApplyResources(labelX7, "labelX7");
			tableLayoutPanel1.SetColumnSpan(labelX7, 2);
			labelX7.Name = "labelX7";
			// 
			// checkLastPriceLine
			// 
			checkLastPriceLine.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(checkLastPriceLine, "checkLastPriceLine");
			checkLastPriceLine.Name = "checkLastPriceLine";
			checkLastPriceLine.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnLastPriceLineColor
			// 
			btnLastPriceLineColor.AccessibleRole = AccessibleRole.PushButton;
			btnLastPriceLineColor.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(btnLastPriceLineColor, "btnLastPriceLineColor");
			btnLastPriceLineColor.Image = (Image)resources.GetObject("btnLastPriceLineColor.Image");
			btnLastPriceLineColor.Name = "btnLastPriceLineColor";
			btnLastPriceLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			btnLastPriceLineColor.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// SizeInput
			// 
			SizeInput.AllowEmptyState = false;
			SizeInput.BackgroundStyle.Class = "DateTimeInputBackground";
			SizeInput.BackgroundStyle.CornerType = eCornerType.Square;
			SizeInput.ButtonFreeText.Shortcut = eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(SizeInput, 2);
			resources.ApplyResources(SizeInput, "numLstPriceLnWidth");
			SizeInput.MinValue = 1;
			SizeInput.Name = "numLstPriceLnWidth";
			SizeInput.ShowUpDown = true;
			SizeInput.Value = 1;
			// 
			// SizeComboBox
			// 
			tableLayoutPanel1.SetColumnSpan(SizeComboBox, 2);
			SizeComboBox.DisplayMember = "Text";
			resources.ApplyResources(SizeComboBox, "comboLastPriceLineStyle");
			SizeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			SizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			SizeComboBox.FormattingEnabled = true;
			SizeComboBox.Name = "comboLastPriceLineStyle";
			SizeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// labelTextColor
			// 
			resources.ApplyResources(labelTextColor, "labelTextColor");
			tableLayoutPanel1.SetColumnSpan(labelTextColor, 2);
			labelTextColor.Name = "labelTextColor";
			// 
			// SizeLabel
			// 
			resources.ApplyResources(SizeLabel, "labelX2");
			tableLayoutPanel1.SetColumnSpan(SizeLabel, 2);
			SizeLabel.Name = "labelX2";
			// 
			// labelX1
			// 
			resources.ApplyResources(labelX1, "labelX1");
			tableLayoutPanel1.SetColumnSpan(labelX1, 2);
			labelX1.Name = "labelX1";
			// 
			// labelX4
			// 
			resources.ApplyResources(labelX4, "labelX4");
			tableLayoutPanel1.SetColumnSpan(labelX4, 2);
			labelX4.Name = "labelX4";
			// 
			// labelX5
			// 
			resources.ApplyResources(labelX5, "labelX5");
			tableLayoutPanel1.SetColumnSpan(labelX5, 2);
			labelX5.Name = "labelX5";
			// 
			// SizeColorPicker
			// 
			SizeColorPicker.AccessibleRole = AccessibleRole.PushButton;
			SizeColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(SizeColorPicker, "btnTextColor");
			SizeColorPicker.Image = (Image)resources.GetObject("btnTextColor.Image");
			SizeColorPicker.Name = "btnTextColor";
			SizeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			SizeColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// SizeBorderColorPicker
			// 
			SizeBorderColorPicker.AccessibleRole = AccessibleRole.PushButton;
			SizeBorderColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(SizeBorderColorPicker, "btnDownColor");
			SizeBorderColorPicker.Image = (Image)resources.GetObject("btnDownColor.Image");
			SizeBorderColorPicker.Name = "btnDownColor";
			SizeBorderColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			SizeBorderColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// chkEquiVolume
			// 
			chkEquiVolume.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(chkEquiVolume, "chkEquiVolume");
			chkEquiVolume.Name = "chkEquiVolume";
			chkEquiVolume.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// comboBoxExChartType
			// 
			comboBoxExChartType.AccessibleRole = AccessibleRole.PushButton;
			comboBoxExChartType.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(comboBoxExChartType, "comboBoxExChartType");
			comboBoxExChartType.Image = (Image)resources.GetObject("comboBoxExChartType.Image");
			comboBoxExChartType.Name = "comboBoxExChartType";
			comboBoxExChartType.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			comboBoxExChartType.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// comboBoxExChartPeriod
			// 
			comboBoxExChartPeriod.AccessibleRole = AccessibleRole.PushButton;
			comboBoxExChartPeriod.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(comboBoxExChartPeriod, "comboBoxExChartPeriod");
			comboBoxExChartPeriod.Image = (Image)resources.GetObject("comboBoxExChartPeriod.Image");
			comboBoxExChartPeriod.Name = "comboBoxExChartPeriod";
			comboBoxExChartPeriod.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			comboBoxExChartPeriod.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// EquiVolumeStyleForm
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx1);
			Name = "ctlPriceStyleEquiVolume";
			panelEx1.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(SizeInput)).EndInit();
			ResumeLayout(false);
		}
		private PanelEx panelEx1;
		private beeTableLayoutPanel tableLayoutPanel1;
		private Label labelX8;
		private Label labelX6;
		private Label labelX3;
		private Label labelX7;
		private CheckBoxX checkLastPriceLine;
		private ColorPickerButton btnLastPriceLineColor;
		private Label labelTextColor;
		private Label labelX1;
		private Label labelX4;
		private Label labelX5;
		private CheckBoxX chkEquiVolume;
		private ColorPickerButton comboBoxExChartType;
		private ColorPickerButton comboBoxExChartPeriod;
	}
}
