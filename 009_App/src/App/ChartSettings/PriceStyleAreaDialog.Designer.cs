namespace App.ChartSettings
{
    sealed partial class PriceStyleAreaDialog
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceStyleAreaDialog));
            this.SelectedPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.colorPenColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.intWidth = new DevComponents.Editors.IntegerInput();
            this.cmbType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbShowLabels = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.colorFontColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.intLastPriceLineWidth = new DevComponents.Editors.IntegerInput();
            this.cmbFont = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.colorAreaColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.ScaleSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.SelectedPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intLastPriceLineWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // SelectedPanel
            // 
            this.SelectedPanel.CanvasColor = System.Drawing.Color.Empty;
            this.SelectedPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SelectedPanel.Controls.Add(this.tableLayoutPanel1);
            this.SelectedPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.SelectedPanel, "SelectedPanel");
            this.SelectedPanel.Name = "SelectedPanel";
            this.SelectedPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.SelectedPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.SelectedPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.SelectedPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.SelectedPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.SelectedPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.SelectedPanel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label5, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label6, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label7, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.colorPenColor, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.intWidth, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbType, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbShowLabels, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.colorFontColor, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.intLastPriceLineWidth, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.cmbFont, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.label8, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.colorAreaColor, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.ScaleSlider, 4, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.tableLayoutPanel1.SetColumnSpan(this.label4, 2);
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.tableLayoutPanel1.SetColumnSpan(this.label5, 2);
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.tableLayoutPanel1.SetColumnSpan(this.label6, 2);
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.tableLayoutPanel1.SetColumnSpan(this.label7, 2);
            this.label7.Name = "label7";
            // 
            // colorPenColor
            // 
            this.colorPenColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPenColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorPenColor, "colorPenColor");
            this.colorPenColor.Image = ((System.Drawing.Image)(resources.GetObject("colorPenColor.Image")));
            this.colorPenColor.Name = "colorPenColor";
            this.colorPenColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPenColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // intWidth
            // 
            this.intWidth.AllowEmptyState = false;
            this.intWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.intWidth, 2);
            resources.ApplyResources(this.intWidth, "intWidth");
            this.intWidth.MinValue = 1;
            this.intWidth.Name = "intWidth";
            this.intWidth.ShowUpDown = true;
            this.intWidth.Value = 1;
            // 
            // cmbType
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbType, 2);
            this.cmbType.DisplayMember = "Text";
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Name = "cmbType";
            this.cmbType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbShowLabels
            // 
            this.cbShowLabels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbShowLabels, "cbShowLabels");
            this.cbShowLabels.Name = "cbShowLabels";
            this.cbShowLabels.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorFontColor
            // 
            this.colorFontColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorFontColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorFontColor, "colorFontColor");
            this.colorFontColor.Image = ((System.Drawing.Image)(resources.GetObject("colorFontColor.Image")));
            this.colorFontColor.Name = "colorFontColor";
            this.colorFontColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorFontColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // intLastPriceLineWidth
            // 
            this.intLastPriceLineWidth.AllowEmptyState = false;
            this.intLastPriceLineWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.intLastPriceLineWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.intLastPriceLineWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.intLastPriceLineWidth, 2);
            resources.ApplyResources(this.intLastPriceLineWidth, "intLastPriceLineWidth");
            this.intLastPriceLineWidth.MinValue = 1;
            this.intLastPriceLineWidth.Name = "intLastPriceLineWidth";
            this.intLastPriceLineWidth.ShowUpDown = true;
            this.intLastPriceLineWidth.Value = 1;
            // 
            // cmbFont
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cmbFont, 2);
            this.cmbFont.DisplayMember = "Text";
            resources.ApplyResources(this.cmbFont, "cmbFont");
            this.cmbFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFont.FormattingEnabled = true;
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.tableLayoutPanel1.SetColumnSpan(this.label8, 2);
            this.label8.Name = "label8";
            // 
            // colorAreaColor
            // 
            this.colorAreaColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorAreaColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.colorAreaColor, "colorAreaColor");
            this.colorAreaColor.Image = ((System.Drawing.Image)(resources.GetObject("colorAreaColor.Image")));
            this.colorAreaColor.Name = "colorAreaColor";
            this.colorAreaColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorAreaColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ScaleSlider
            // 
            this.ScaleSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ScaleSlider, "ScaleSlider");
            this.ScaleSlider.LabelVisible = false;
            this.ScaleSlider.Maximum = 255;
            this.ScaleSlider.Name = "ScaleSlider";
            this.ScaleSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ScaleSlider.Value = 0;
            // 
            // PriceStyleAreaDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SelectedPanel);
            this.Name = "PriceStyleAreaDialog";
            this.SelectedPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intLastPriceLineWidth)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx SelectedPanel;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.ColorPickerButton colorPenColor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbType;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowLabels;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbFont;
        private System.Windows.Forms.Label label8;
        private DevComponents.DotNetBar.ColorPickerButton colorFontColor;
        private DevComponents.DotNetBar.ColorPickerButton colorAreaColor;

        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.Editors.IntegerInput intWidth;
        private DevComponents.Editors.IntegerInput intLastPriceLineWidth;
    }
}
