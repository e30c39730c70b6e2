using StockChartDX;

namespace App.Charting
{
    partial class ThreeLineBreakStyleForm
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (options.Components != null))
            {
                options.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private System.Windows.Forms.Label LabelEleven;
        private DevComponents.DotNetBar.Controls.ComboBoxEx ModeComboBox;
        private DevComponents.DotNetBar.ColorPickerButton TextColorPicker;
        private DevComponents.Editors.IntegerInput ThresholdInput;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreeLineBreakStyleForm));
            this.panelEx_root = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.options.TitleLabel = new System.Windows.Forms.Label();
            this.options.ValueLabel = new System.Windows.Forms.Label();
            this.options.LinesInput = new DevComponents.Editors.IntegerInput();
            this.label_upColor = new System.Windows.Forms.Label();
            this.label_downColor = new System.Windows.Forms.Label();
            this.label_crossColor = new System.Windows.Forms.Label();
            this.label_lastPriceLineColor = new System.Windows.Forms.Label();
            this.label_lastPriceLineWidth = new System.Windows.Forms.Label();
            this.LabelEleven = new System.Windows.Forms.Label();
            this.colorPicker_up = new DevComponents.DotNetBar.ColorPickerButton();
            this.TextColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPicker_cross = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPicker_lastPriceLine = new DevComponents.DotNetBar.ColorPickerButton();
            this.ThresholdInput = new DevComponents.Editors.IntegerInput();
            this.ModeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.options.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelEx_root.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.options.LinesInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdInput)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx_root
            // 
            this.panelEx_root.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx_root.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_root.Controls.Add(this.tableLayoutPanel);
            this.panelEx_root.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx_root, "panelEx_root");
            this.panelEx_root.Name = "panelEx_root";
            this.panelEx_root.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_root.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_root.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_root.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_root.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_root.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 0-3, rows 0-8)
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.RowCount = 9;
            this.tableLayoutPanel.Controls.Add(this.options.TitleLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.options.ValueLabel, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.options.LinesInput, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.label_upColor, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label_downColor, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.label_crossColor, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.label_lastPriceLineColor, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.label_lastPriceLineWidth, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.LabelEleven, 0, 8);
            this.tableLayoutPanel.Controls.Add(this.colorPicker_up, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.TextColorPicker, 2, 2);
            this.tableLayoutPanel.Controls.Add(this.colorPicker_cross, 2, 3);
            this.tableLayoutPanel.Controls.Add(this.colorPicker_lastPriceLine, 2, 6);
            this.tableLayoutPanel.Controls.Add(this.ThresholdInput, 2, 7);
            this.tableLayoutPanel.Controls.Add(this.ModeComboBox, 2, 8);
            this.tableLayoutPanel.Controls.Add(this.options.EnableCheckBox, 2, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // label_stepUpDown
            // 
            resources.ApplyResources(this.options.TitleLabel, "label_stepUpDown");
            this.tableLayoutPanel.SetColumnSpan(this.options.TitleLabel, 2);
            this.options.TitleLabel.Name = "label_stepUpDown";
            // 
            // label_useLastPriceLine
            // 
            resources.ApplyResources(this.options.ValueLabel, "label_useLastPriceLine");
            this.tableLayoutPanel.SetColumnSpan(this.options.ValueLabel, 2);
            this.options.ValueLabel.Name = "label_useLastPriceLine";
            // 
            // numericInput
            // 
            this.options.LinesInput.AllowEmptyState = false;
            this.options.LinesInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.options.LinesInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.options.LinesInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.options.LinesInput, 2);
            resources.ApplyResources(this.options.LinesInput, "numericInput");
            this.options.LinesInput.MinValue = 1;
            this.options.LinesInput.Name = "numericInput";
            this.options.LinesInput.ShowUpDown = true;
            this.options.LinesInput.Value = 1;
            // 
            // label_upColor
            // 
            resources.ApplyResources(this.label_upColor, "label_upColor");
            this.tableLayoutPanel.SetColumnSpan(this.label_upColor, 2);
            this.label_upColor.Name = "label_upColor";
            // 
            // label_downColor
            // 
            resources.ApplyResources(this.label_downColor, "label_downColor");
            this.tableLayoutPanel.SetColumnSpan(this.label_downColor, 2);
            this.label_downColor.Name = "label_downColor";
            // 
            // label_crossColor
            // 
            resources.ApplyResources(this.label_crossColor, "label_crossColor");
            this.tableLayoutPanel.SetColumnSpan(this.label_crossColor, 2);
            this.label_crossColor.Name = "label_crossColor";
            // 
            // label_lastPriceLineColor
            // 
            resources.ApplyResources(this.label_lastPriceLineColor, "label_lastPriceLineColor");
            this.tableLayoutPanel.SetColumnSpan(this.label_lastPriceLineColor, 2);
            this.label_lastPriceLineColor.Name = "label_lastPriceLineColor";
            // 
            // label_lastPriceLineWidth
            // 
            resources.ApplyResources(this.label_lastPriceLineWidth, "label_lastPriceLineWidth");
            this.tableLayoutPanel.SetColumnSpan(this.label_lastPriceLineWidth, 2);
            this.label_lastPriceLineWidth.Name = "label_lastPriceLineWidth";
            // 
            // label_lastPriceLineStyle
            // 
            resources.ApplyResources(this.LabelEleven, "label_lastPriceLineStyle");
            this.tableLayoutPanel.SetColumnSpan(this.LabelEleven, 2);
            this.LabelEleven.Name = "label_lastPriceLineStyle";
            // 
            // colorPicker_up
            // 
            this.colorPicker_up.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPicker_up.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorPicker_up, "colorPicker_up");
            this.colorPicker_up.Image = ((System.Drawing.Image)(resources.GetObject("colorPicker_up.Image")));
            this.colorPicker_up.Name = "colorPicker_up";
            this.colorPicker_up.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPicker_up.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPicker_down
            // 
            this.TextColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.TextColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.TextColorPicker, "colorPicker_down");
            this.TextColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("colorPicker_down.Image")));
            this.TextColorPicker.Name = "colorPicker_down";
            this.TextColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.TextColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPicker_cross
            // 
            this.colorPicker_cross.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPicker_cross.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorPicker_cross, "colorPicker_cross");
            this.colorPicker_cross.Image = ((System.Drawing.Image)(resources.GetObject("colorPicker_cross.Image")));
            this.colorPicker_cross.Name = "colorPicker_cross";
            this.colorPicker_cross.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPicker_cross.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPicker_lastPriceLine
            // 
            this.colorPicker_lastPriceLine.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPicker_lastPriceLine.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorPicker_lastPriceLine, "colorPicker_lastPriceLine");
            this.colorPicker_lastPriceLine.Image = ((System.Drawing.Image)(resources.GetObject("colorPicker_lastPriceLine.Image")));
            this.colorPicker_lastPriceLine.Name = "colorPicker_lastPriceLine";
            this.colorPicker_lastPriceLine.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPicker_lastPriceLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // integerInput_lastPriceLineWidth
            // 
            this.ThresholdInput.AllowEmptyState = false;
            this.ThresholdInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ThresholdInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ThresholdInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel.SetColumnSpan(this.ThresholdInput, 2);
            resources.ApplyResources(this.ThresholdInput, "integerInput_lastPriceLineWidth");
            this.ThresholdInput.MinValue = 1;
            this.ThresholdInput.Name = "integerInput_lastPriceLineWidth";
            this.ThresholdInput.ShowUpDown = true;
            this.ThresholdInput.Value = 1;
            // 
            // comboBoxEx_priceStyle
            // 
            this.tableLayoutPanel.SetColumnSpan(this.ModeComboBox, 2);
            this.ModeComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.ModeComboBox, "comboBoxEx_priceStyle");
            this.ModeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModeComboBox.FormattingEnabled = true;
            this.ModeComboBox.Name = "comboBoxEx_priceStyle";
            this.ModeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxX_useLastPriceLine
            // 
            // 
            // 
            // 
            this.options.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel.SetColumnSpan(this.options.EnableCheckBox, 2);
            resources.ApplyResources(this.options.EnableCheckBox, "checkBoxX_useLastPriceLine");
            this.options.EnableCheckBox.Name = "checkBoxX_useLastPriceLine";
            this.options.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlSidebarStrategy_ThreeLineBreak
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx_root);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlSidebarStrategy_ThreeLineBreak";
            this.panelEx_root.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.options.LinesInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx_root;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label label_upColor;
        private System.Windows.Forms.Label label_downColor;
        private System.Windows.Forms.Label label_crossColor;
        private System.Windows.Forms.Label label_lastPriceLineColor;
        private System.Windows.Forms.Label label_lastPriceLineWidth;
        private DevComponents.DotNetBar.ColorPickerButton colorPicker_up;
        private DevComponents.DotNetBar.ColorPickerButton colorPicker_cross;
        private DevComponents.DotNetBar.ColorPickerButton colorPicker_lastPriceLine;
    }
}
