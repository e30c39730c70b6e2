namespace App.ChartSettings
{
    partial class BarStylePanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarStylePanel));
            this.parameterControls.SettingsPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.parameterControls.NameLabel = new System.Windows.Forms.Label();
            this.parameterControls.PeriodCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.parameterControls.PeriodLabel = new System.Windows.Forms.Label();
            this.parameterControls.TypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.parameterControls.TypeLabel = new System.Windows.Forms.Label();
            this.parameterControls.ThresholdLabel = new System.Windows.Forms.Label();
            this.lblAtrPeriods = new System.Windows.Forms.Label();
            this.WickLabelTwo = new System.Windows.Forms.Label();
            this.WickWidthInput = new beeUI.beeDoubleInput();
            this.parameterControls.ThresholdValueInput = new beeUI.beeDoubleInput();
            this.atrPeriodsInput = new DevComponents.Editors.IntegerInput();
            this.chkDrawLastPrice = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.parameterControls.UnitNameLabel = new System.Windows.Forms.Label();
            this.lblDownColor = new System.Windows.Forms.Label();
            this.WickBorderColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.cpbDownColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblLastLineColor = new System.Windows.Forms.Label();
            this.lblLastLineWidth = new System.Windows.Forms.Label();
            this.lblLastLineStyle = new System.Windows.Forms.Label();
            this.lastlinecolorbtn = new DevComponents.DotNetBar.ColorPickerButton();
            this.parameterControls.CountInput = new DevComponents.Editors.IntegerInput();
            this.lineStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.parameterControls.SettingsPanel.SuspendLayout();
            this.tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WickWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterControls.ThresholdValueInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.atrPeriodsInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterControls.CountInput)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.parameterControls.SettingsPanel.CanvasColor = System.Drawing.Color.Empty;
            this.parameterControls.SettingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.parameterControls.SettingsPanel.Controls.Add(this.tableLayout);
            this.parameterControls.SettingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.parameterControls.SettingsPanel, "panelEx1");
            this.parameterControls.SettingsPanel.Name = "panelEx1";
            this.parameterControls.SettingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.parameterControls.SettingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.parameterControls.SettingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.parameterControls.SettingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.parameterControls.SettingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.parameterControls.SettingsPanel.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.parameterControls.NameLabel, 0, 0);
            this.tableLayout.Controls.Add(this.parameterControls.PeriodCombo, 2, 0);
            this.tableLayout.Controls.Add(this.parameterControls.PeriodLabel, 0, 1);
            this.tableLayout.Controls.Add(this.parameterControls.TypeCombo, 2, 1);
            this.tableLayout.Controls.Add(this.parameterControls.TypeLabel, 0, 2);
            this.tableLayout.Controls.Add(this.parameterControls.ThresholdLabel, 0, 3);
            this.tableLayout.Controls.Add(this.lblAtrPeriods, 0, 4);
            this.tableLayout.Controls.Add(this.WickLabelTwo, 0, 8);
            this.tableLayout.Controls.Add(this.WickWidthInput, 2, 2);
            this.tableLayout.Controls.Add(this.parameterControls.ThresholdValueInput, 2, 3);
            this.tableLayout.Controls.Add(this.atrPeriodsInput, 2, 4);
            this.tableLayout.Controls.Add(this.chkDrawLastPrice, 2, 8);
            this.tableLayout.Controls.Add(this.parameterControls.UnitNameLabel, 0, 5);
            this.tableLayout.Controls.Add(this.lblDownColor, 0, 6);
            this.tableLayout.Controls.Add(this.WickBorderColorPicker, 2, 5);
            this.tableLayout.Controls.Add(this.cpbDownColor, 2, 6);
            this.tableLayout.Controls.Add(this.lblLastLineColor, 0, 9);
            this.tableLayout.Controls.Add(this.lblLastLineWidth, 0, 10);
            this.tableLayout.Controls.Add(this.lblLastLineStyle, 0, 11);
            this.tableLayout.Controls.Add(this.lastlinecolorbtn, 2, 9);
            this.tableLayout.Controls.Add(this.parameterControls.CountInput, 2, 10);
            this.tableLayout.Controls.Add(this.lineStyleComboBox, 2, 11);
            this.tableLayout.Name = "tableLayout";
            // 
            // priceLbl
            // 
            resources.ApplyResources(this.parameterControls.NameLabel, "priceLbl");
            this.tableLayout.SetColumnSpan(this.parameterControls.NameLabel, 2);
            this.parameterControls.NameLabel.Name = "priceLbl";
            // 
            // priceSourceComboBox
            // 
            this.tableLayout.SetColumnSpan(this.parameterControls.PeriodCombo, 2);
            resources.ApplyResources(this.parameterControls.PeriodCombo, "priceSourceComboBox");
            this.parameterControls.PeriodCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.parameterControls.PeriodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parameterControls.PeriodCombo.FormattingEnabled = true;
            this.parameterControls.PeriodCombo.Name = "priceSourceComboBox";
            this.parameterControls.PeriodCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // boxLbl
            // 
            resources.ApplyResources(this.parameterControls.PeriodLabel, "boxLbl");
            this.tableLayout.SetColumnSpan(this.parameterControls.PeriodLabel, 2);
            this.parameterControls.PeriodLabel.Name = "boxLbl";
            // 
            // boxSizeInputModeComboBox
            // 
            this.tableLayout.SetColumnSpan(this.parameterControls.TypeCombo, 2);
            resources.ApplyResources(this.parameterControls.TypeCombo, "boxSizeInputModeComboBox");
            this.parameterControls.TypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.parameterControls.TypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parameterControls.TypeCombo.FormattingEnabled = true;
            this.parameterControls.TypeCombo.Name = "boxSizeInputModeComboBox";
            this.parameterControls.TypeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblBoxSize
            // 
            resources.ApplyResources(this.parameterControls.TypeLabel, "lblBoxSize");
            this.tableLayout.SetColumnSpan(this.parameterControls.TypeLabel, 2);
            this.parameterControls.TypeLabel.Name = "lblBoxSize";
            // 
            // lblReversalAmount
            // 
            resources.ApplyResources(this.parameterControls.ThresholdLabel, "lblReversalAmount");
            this.tableLayout.SetColumnSpan(this.parameterControls.ThresholdLabel, 2);
            this.parameterControls.ThresholdLabel.Name = "lblReversalAmount";
            // 
            // lblAtrPeriods
            // 
            resources.ApplyResources(this.lblAtrPeriods, "lblAtrPeriods");
            this.tableLayout.SetColumnSpan(this.lblAtrPeriods, 2);
            this.lblAtrPeriods.Name = "lblAtrPeriods";
            // 
            // label13
            // 
            resources.ApplyResources(this.WickLabelTwo, "label13");
            this.tableLayout.SetColumnSpan(this.WickLabelTwo, 2);
            this.WickLabelTwo.Name = "label13";
            // 
            // beeDoubleInput3
            // 
            this.WickWidthInput.AllowEmptyState = false;
            this.WickWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.WickWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.WickWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayout.SetColumnSpan(this.WickWidthInput, 2);
            resources.ApplyResources(this.WickWidthInput, "beeDoubleInput3");
            this.WickWidthInput.Increment = 1D;
            this.WickWidthInput.Name = "beeDoubleInput3";
            this.WickWidthInput.ShowUpDown = true;
            // 
            // ReverseAmount
            // 
            this.parameterControls.ThresholdValueInput.AllowEmptyState = false;
            this.parameterControls.ThresholdValueInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.parameterControls.ThresholdValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.parameterControls.ThresholdValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayout.SetColumnSpan(this.parameterControls.ThresholdValueInput, 2);
            resources.ApplyResources(this.parameterControls.ThresholdValueInput, "ReverseAmount");
            this.parameterControls.ThresholdValueInput.Increment = 1D;
            this.parameterControls.ThresholdValueInput.Name = "ReverseAmount";
            this.parameterControls.ThresholdValueInput.ShowUpDown = true;
            // 
            // beeMinIntegerInput3
            // 
            this.atrPeriodsInput.AllowEmptyState = false;
            this.atrPeriodsInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.atrPeriodsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.atrPeriodsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayout.SetColumnSpan(this.atrPeriodsInput, 2);
            resources.ApplyResources(this.atrPeriodsInput, "beeMinIntegerInput3");
            this.atrPeriodsInput.MinValue = 2;
            this.atrPeriodsInput.Name = "beeMinIntegerInput3";
            this.atrPeriodsInput.ShowUpDown = true;
            this.atrPeriodsInput.Value = 2;
            // 
            // chkDrawLastPrice
            // 
            this.chkDrawLastPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayout.SetColumnSpan(this.chkDrawLastPrice, 2);
            resources.ApplyResources(this.chkDrawLastPrice, "chkDrawLastPrice");
            this.chkDrawLastPrice.Name = "chkDrawLastPrice";
            this.chkDrawLastPrice.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // priceStyleLbl
            // 
            resources.ApplyResources(this.parameterControls.UnitNameLabel, "priceStyleLbl");
            this.tableLayout.SetColumnSpan(this.parameterControls.UnitNameLabel, 2);
            this.parameterControls.UnitNameLabel.Name = "priceStyleLbl";
            // 
            // priceLbl3
            // 
            resources.ApplyResources(this.lblDownColor, "priceLbl3");
            this.tableLayout.SetColumnSpan(this.lblDownColor, 2);
            this.lblDownColor.Name = "priceLbl3";
            // 
            // upcolorbtn
            // 
            this.WickBorderColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.WickBorderColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.WickBorderColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("UpColorBtn.Image")));
            resources.ApplyResources(this.WickBorderColorPicker, "upcolorbtn");
            this.WickBorderColorPicker.Name = "upcolorbtn";
            this.WickBorderColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.WickBorderColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cpbDownColor
            // 
            this.cpbDownColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbDownColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cpbDownColor.Image = ((System.Drawing.Image)(resources.GetObject("DownColorBtn.Image")));
            resources.ApplyResources(this.cpbDownColor, "cpbDownColor");
            this.cpbDownColor.Name = "cpbDownColor";
            this.cpbDownColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbDownColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Label11
            // 
            resources.ApplyResources(this.lblLastLineColor, "Label11");
            this.tableLayout.SetColumnSpan(this.lblLastLineColor, 2);
            this.lblLastLineColor.Name = "Label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.lblLastLineWidth, "label12");
            this.tableLayout.SetColumnSpan(this.lblLastLineWidth, 2);
            this.lblLastLineWidth.Name = "label12";
            // 
            // label17
            // 
            resources.ApplyResources(this.lblLastLineStyle, "label17");
            this.tableLayout.SetColumnSpan(this.lblLastLineStyle, 2);
            this.lblLastLineStyle.Name = "label17";
            // 
            // lastlinecolorbtn
            // 
            this.lastlinecolorbtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.lastlinecolorbtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.lastlinecolorbtn, "lastlinecolorbtn");
            this.lastlinecolorbtn.Image = ((System.Drawing.Image)(resources.GetObject("LastLineColorBtn.Image")));
            this.lastlinecolorbtn.Name = "lastlinecolorbtn";
            this.lastlinecolorbtn.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.lastlinecolorbtn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // beeLastLineWidthNUD
            // 
            this.parameterControls.CountInput.AllowEmptyState = false;
            this.parameterControls.CountInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.parameterControls.CountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.parameterControls.CountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayout.SetColumnSpan(this.parameterControls.CountInput, 2);
            resources.ApplyResources(this.parameterControls.CountInput, "beeLastLineWidthNUD");
            this.parameterControls.CountInput.MinValue = 1;
            this.parameterControls.CountInput.Name = "beeLastLineWidthNUD";
            this.parameterControls.CountInput.ShowUpDown = true;
            this.parameterControls.CountInput.Value = 1;
            // 
            // lineStyleComboBox
            // 
            this.tableLayout.SetColumnSpan(this.lineStyleComboBox, 2);
            resources.ApplyResources(this.lineStyleComboBox, "lineStyleComboBox");
            this.lineStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lineStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lineStyleComboBox.FormattingEnabled = true;
            this.lineStyleComboBox.Name = "lineStyleComboBox";
            this.lineStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlChartPriceStyleKagi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControls.SettingsPanel);
            this.DoubleBuffered = true;
            this.Name = "ctlChartPriceStyleKagi";
            this.parameterControls.SettingsPanel.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WickWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterControls.ThresholdValueInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.atrPeriodsInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterControls.CountInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private System.Windows.Forms.Label lblAtrPeriods;
        private DevComponents.Editors.IntegerInput atrPeriodsInput;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkDrawLastPrice;
        private System.Windows.Forms.Label lblDownColor;
        private DevComponents.DotNetBar.ColorPickerButton cpbDownColor;
        private System.Windows.Forms.Label lblLastLineColor;
        private System.Windows.Forms.Label lblLastLineWidth;
        private System.Windows.Forms.Label lblLastLineStyle;
        private DevComponents.DotNetBar.ColorPickerButton lastlinecolorbtn;
        private DevComponents.DotNetBar.Controls.ComboBoxEx lineStyleComboBox;
    }
}
