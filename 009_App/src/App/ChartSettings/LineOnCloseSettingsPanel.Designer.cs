namespace App.ChartSettings
{
    partial class LineOnCloseSettingsPanel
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
            System.ComponentModel.ComponentResourceManager ResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(LineOnCloseSettingsPanel));
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            VolumeLabel = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            VolumeStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            VolumeUpColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            colorPickerFillColorUP = new DevComponents.DotNetBar.ColorPickerButton();
            VolumeDownColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.VolumeWidthInput = new DevComponents.Editors.IntegerInput();
            comboLastPriceStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            checkboxLastPriceLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            comboBoxLastPriceColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.comboCandlePhantomWidth = new DevComponents.Editors.IntegerInput();
            comboPriceLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            panelEx1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.VolumeWidthInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.comboCandlePhantomWidth).BeginInit();
            SuspendLayout();
            // 
            // panelEx1
            // 
            panelEx1.CanvasColor = System.Drawing.Color.Empty;
            panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(tableLayoutPanel1);
            panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            ResourceManager.ApplyResources(panelEx1, "panelEx1");
            panelEx1.Name = "panelEx1";
            panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            ResourceManager.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(label1, 1, 0);
            tableLayoutPanel1.Controls.Add(label2, 1, 1);
            tableLayoutPanel1.Controls.Add(label3, 1, 2);
            tableLayoutPanel1.Controls.Add(label4, 1, 3);
            tableLayoutPanel1.Controls.Add(label5, 1, 4);
            tableLayoutPanel1.Controls.Add(label6, 1, 5);
            tableLayoutPanel1.Controls.Add(label7, 1, 6);
            tableLayoutPanel1.Controls.Add(VolumeLabel, 1, 7);
            tableLayoutPanel1.Controls.Add(label9, 1, 8);
            tableLayoutPanel1.Controls.Add(label10, 1, 9);
            tableLayoutPanel1.Controls.Add(VolumeStyleComboBox, 3, 0);
            tableLayoutPanel1.Controls.Add(VolumeUpColorPicker, 3, 1);
            tableLayoutPanel1.Controls.Add(colorPickerFillColorUP, 3, 2);
            tableLayoutPanel1.Controls.Add(VolumeDownColorPicker, 3, 3);
            tableLayoutPanel1.Controls.Add(this.VolumeWidthInput, 3, 4);
            tableLayoutPanel1.Controls.Add(comboLastPriceStyle, 3, 5);
            tableLayoutPanel1.Controls.Add(checkboxLastPriceLine, 3, 6);
            tableLayoutPanel1.Controls.Add(comboBoxLastPriceColor, 3, 7);
            tableLayoutPanel1.Controls.Add(this.comboCandlePhantomWidth, 3, 8);
            tableLayoutPanel1.Controls.Add(comboPriceLineStyle, 3, 9);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            ResourceManager.ApplyResources(label1, "label1");
            tableLayoutPanel1.SetColumnSpan(label1, 2);
            label1.Name = "label1";
            // 
            // label2
            // 
            ResourceManager.ApplyResources(label2, "label2");
            tableLayoutPanel1.SetColumnSpan(label2, 2);
            label2.Name = "label2";
            // 
            // label3
            // 
            ResourceManager.ApplyResources(label3, "label3");
            tableLayoutPanel1.SetColumnSpan(label3, 2);
            label3.Name = "label3";
            // 
            // label4
            // 
            ResourceManager.ApplyResources(label4, "label4");
            tableLayoutPanel1.SetColumnSpan(label4, 2);
            label4.Name = "label4";
            // 
            // label5
            // 
            ResourceManager.ApplyResources(label5, "label5");
            tableLayoutPanel1.SetColumnSpan(label5, 2);
            label5.Name = "label5";
            // 
            // label6
            // 
            ResourceManager.ApplyResources(label6, "label6");
            tableLayoutPanel1.SetColumnSpan(label6, 2);
            label6.Name = "label6";
            // 
            // label7
            // 
            ResourceManager.ApplyResources(label7, "label7");
            tableLayoutPanel1.SetColumnSpan(label7, 2);
            label7.Name = "label7";
            // 
            // label8
            // 
            ResourceManager.ApplyResources(VolumeLabel, "label8");
            tableLayoutPanel1.SetColumnSpan(VolumeLabel, 2);
            VolumeLabel.Name = "label8";
            // 
            // label9
            // 
            ResourceManager.ApplyResources(label9, "label9");
            tableLayoutPanel1.SetColumnSpan(label9, 2);
            label9.Name = "label9";
            // 
            // label10
            // 
            ResourceManager.ApplyResources(label10, "label10");
            tableLayoutPanel1.SetColumnSpan(label10, 2);
            label10.Name = "label10";
            // 
            // comboDrawingMode
            // 
            tableLayoutPanel1.SetColumnSpan(VolumeStyleComboBox, 2);
            VolumeStyleComboBox.DisplayMember = "Text";
            ResourceManager.ApplyResources(VolumeStyleComboBox, "comboDrawingMode");
            VolumeStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            VolumeStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            VolumeStyleComboBox.FormattingEnabled = true;
            VolumeStyleComboBox.Name = "comboDrawingMode";
            VolumeStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerUpColor
            // 
            VolumeUpColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            VolumeUpColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ResourceManager.ApplyResources(VolumeUpColorPicker, "colorPickerUpColor");
            VolumeUpColorPicker.Image = (System.Drawing.Image)ResourceManager.GetObject("colorPickerUpColor.Image");
            VolumeUpColorPicker.Name = "colorPickerUpColor";
            VolumeUpColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            VolumeUpColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerFillColorUP
            // 
            colorPickerFillColorUP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            colorPickerFillColorUP.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ResourceManager.ApplyResources(colorPickerFillColorUP, "colorPickerFillColorUP");
            colorPickerFillColorUP.Image = (System.Drawing.Image)ResourceManager.GetObject("colorPickerFillColorUP.Image");
            colorPickerFillColorUP.Name = "colorPickerFillColorUP";
            colorPickerFillColorUP.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorPickerFillColorUP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPickerFillColorDown
            // 
            VolumeDownColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            VolumeDownColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ResourceManager.ApplyResources(VolumeDownColorPicker, "colorPickerFillColorDown");
            VolumeDownColorPicker.Image = (System.Drawing.Image)ResourceManager.GetObject("colorPickerFillColorDown.Image");
            VolumeDownColorPicker.Name = "colorPickerFillColorDown";
            VolumeDownColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            VolumeDownColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboCandleWidth
            // 
            this.VolumeWidthInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.VolumeWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.VolumeWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.VolumeWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            tableLayoutPanel1.SetColumnSpan(this.VolumeWidthInput, 2);
            ResourceManager.ApplyResources(this.VolumeWidthInput, "comboCandleWidth");
            this.VolumeWidthInput.MinValue = 1;
            this.VolumeWidthInput.Name = "comboCandleWidth";
            this.VolumeWidthInput.ShowUpDown = true;
            this.VolumeWidthInput.Value = 1;
            // 
            // comboLastPriceStyle
            // 
            tableLayoutPanel1.SetColumnSpan(comboLastPriceStyle, 2);
            comboLastPriceStyle.DisplayMember = "Text";
            ResourceManager.ApplyResources(comboLastPriceStyle, "comboLastPriceStyle");
            comboLastPriceStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboLastPriceStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboLastPriceStyle.FormattingEnabled = true;
            comboLastPriceStyle.Name = "comboLastPriceStyle";
            comboLastPriceStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkboxLastPriceLine
            // 
            // 
            // 
            // 
            checkboxLastPriceLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ResourceManager.ApplyResources(checkboxLastPriceLine, "checkboxLastPriceLine");
            checkboxLastPriceLine.Name = "checkboxLastPriceLine";
            checkboxLastPriceLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboBoxLastPriceColor
            // 
            comboBoxLastPriceColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            comboBoxLastPriceColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            ResourceManager.ApplyResources(comboBoxLastPriceColor, "comboBoxLastPriceColor");
            comboBoxLastPriceColor.Image = (System.Drawing.Image)ResourceManager.GetObject("comboBoxLastPriceColor.Image");
            comboBoxLastPriceColor.Name = "comboBoxLastPriceColor";
            comboBoxLastPriceColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            comboBoxLastPriceColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboCandlePhantomWidth
            // 
            this.comboCandlePhantomWidth.AllowEmptyState = false;
            // 
            // 
            // 
            this.comboCandlePhantomWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.comboCandlePhantomWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.comboCandlePhantomWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            tableLayoutPanel1.SetColumnSpan(this.comboCandlePhantomWidth, 2);
            ResourceManager.ApplyResources(this.comboCandlePhantomWidth, "comboCandlePhantomWidth");
            this.comboCandlePhantomWidth.MinValue = 1;
            this.comboCandlePhantomWidth.Name = "comboCandlePhantomWidth";
            this.comboCandlePhantomWidth.ShowUpDown = true;
            this.comboCandlePhantomWidth.Value = 1;
            // 
            // comboPriceLineStyle
            // 
            tableLayoutPanel1.SetColumnSpan(comboPriceLineStyle, 2);
            comboPriceLineStyle.DisplayMember = "Text";
            ResourceManager.ApplyResources(comboPriceLineStyle, "comboPriceLineStyle");
            comboPriceLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboPriceLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboPriceLineStyle.FormattingEnabled = true;
            comboPriceLineStyle.Name = "comboPriceLineStyle";
            comboPriceLineStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlPriceStyleLineOnClose
            // 
            ResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelEx1);
            Name = "ctlPriceStyleLineOnClose";
            panelEx1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.VolumeWidthInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.comboCandlePhantomWidth).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerFillColorUP;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkboxLastPriceLine;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboLastPriceStyle;
        private DevComponents.DotNetBar.ColorPickerButton comboBoxLastPriceColor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboPriceLineStyle;
        private DevComponents.Editors.IntegerInput comboCandlePhantomWidth;
    }
}
