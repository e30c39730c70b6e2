namespace App.Charting
{
    using beeUI;

    internal sealed partial class LastPriceLineSettingsForm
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

        #region Windows Form Designer generated code

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private System.Windows.Forms.Label lblDownOutlineColor;
        private System.Windows.Forms.Label lblShadowColor;
        private System.Windows.Forms.Label lblUpOutlineColor;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CandlesStyleEditor));
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.layout = new beeUI.beeTableLayoutPanel();
            this.labelOne = new System.Windows.Forms.Label();
            this.lblPriceLineColor = new System.Windows.Forms.Label();
            this.labelTwo = new System.Windows.Forms.Label();
            this.lblStyle = new System.Windows.Forms.Label();
            this.ckLastPriceLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.colorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.integerInput = new DevComponents.Editors.IntegerInput();
            this.comboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblUpColor = new System.Windows.Forms.Label();
            this.labelThree = new System.Windows.Forms.Label();
            this.lblShadowColor = new System.Windows.Forms.Label();
            this.labelFour = new System.Windows.Forms.Label();
            this.lblUpOutlineColor = new System.Windows.Forms.Label();
            this.lblDownOutlineColor = new System.Windows.Forms.Label();
            this.btnUpColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerOne = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorPickerTwo = new DevComponents.DotNetBar.ColorPickerButton();
            this.checkBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnUpOutlineColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnDownOutlineColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.panel.SuspendLayout();
            this.layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.layout);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panel, "panelEx2");
            this.panel.Name = "panelEx2";
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.layout, "tableLayoutPanel1");
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-4, rows 0-10)
            this.layout.ColumnCount = 5;
            this.layout.RowCount = 11;
            this.layout.Controls.Add(this.labelOne, 1, 7);
            this.layout.Controls.Add(this.lblPriceLineColor, 1, 8);
            this.layout.Controls.Add(this.labelTwo, 1, 9);
            this.layout.Controls.Add(this.lblStyle, 1, 10);
            this.layout.Controls.Add(this.ckLastPriceLine, 3, 7);
            this.layout.Controls.Add(this.colorPicker, 3, 8);
            this.layout.Controls.Add(this.integerInput, 3, 9);
            this.layout.Controls.Add(this.comboBox, 3, 10);
            this.layout.Controls.Add(this.lblUpColor, 1, 0);
            this.layout.Controls.Add(this.labelThree, 1, 1);
            this.layout.Controls.Add(this.lblShadowColor, 1, 2);
            this.layout.Controls.Add(this.labelFour, 1, 3);
            this.layout.Controls.Add(this.lblUpOutlineColor, 1, 4);
            this.layout.Controls.Add(this.lblDownOutlineColor, 1, 5);
            this.layout.Controls.Add(this.btnUpColor, 3, 0);
            this.layout.Controls.Add(this.colorPickerOne, 3, 1);
            this.layout.Controls.Add(this.colorPickerTwo, 3, 2);
            this.layout.Controls.Add(this.checkBox, 3, 3);
            this.layout.Controls.Add(this.btnUpOutlineColor, 3, 4);
            this.layout.Controls.Add(this.btnDownOutlineColor, 3, 5);
            this.layout.Name = "tableLayoutPanel1";
            // 
            // lblLastPriceLine
            // 
            resources.ApplyResources(this.labelOne, "lblLastPriceLine");
            this.layout.SetColumnSpan(this.labelOne, 2);
            this.labelOne.Name = "lblLastPriceLine";
            // 
            // lblPriceLineColor
            // 
            resources.ApplyResources(this.lblPriceLineColor, "lblPriceLineColor");
            this.layout.SetColumnSpan(this.lblPriceLineColor, 2);
            this.lblPriceLineColor.Name = "lblPriceLineColor";
            // 
            // lblWidth
            // 
            resources.ApplyResources(this.labelTwo, "lblWidth");
            this.layout.SetColumnSpan(this.labelTwo, 2);
            this.labelTwo.Name = "lblWidth";
            // 
            // lblStyle
            // 
            resources.ApplyResources(this.lblStyle, "lblStyle");
            this.layout.SetColumnSpan(this.lblStyle, 2);
            this.lblStyle.Name = "lblStyle";
            // 
            // ckLastPriceLine
            // 
            // 
            // 
            // 
            this.ckLastPriceLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ckLastPriceLine, "ckLastPriceLine");
            this.ckLastPriceLine.Name = "ckLastPriceLine";
            this.ckLastPriceLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnPriceLineColor
            // 
            this.colorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            resources.ApplyResources(this.colorPicker, "btnPriceLineColor");
            this.colorPicker.Image = ((System.Drawing.Image)(resources.GetObject("btnPriceLineColor.Image")));
            this.colorPicker.Name = "btnPriceLineColor";
            this.colorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // spWidth
            // 
            this.integerInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.integerInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layout.SetColumnSpan(this.integerInput, 2);
            resources.ApplyResources(this.integerInput, "spWidth");
            this.integerInput.MinValue = 1;
            this.integerInput.Name = "spWidth";
            this.integerInput.ShowUpDown = true;
            this.integerInput.Value = 1;
            // 
            // cmbLineStyle
            // 
            this.layout.SetColumnSpan(this.comboBox, 2);
            this.comboBox.DisplayMember = "Text";
            resources.ApplyResources(this.comboBox, "cmbLineStyle");
            this.comboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Name = "cmbLineStyle";
            this.comboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblUpColor
            // 
            resources.ApplyResources(this.lblUpColor, "lblUpColor");
            this.layout.SetColumnSpan(this.lblUpColor, 2);
            this.lblUpColor.Name = "lblUpColor";
            // 
            // lblDownColor
            // 
            resources.ApplyResources(this.labelThree, "lblDownColor");
            this.layout.SetColumnSpan(this.labelThree, 2);
            this.labelThree.Name = "lblDownColor";
            // 
            // lblShadowColor
            // 
            resources.ApplyResources(this.lblShadowColor, "lblShadowColor");
            this.layout.SetColumnSpan(this.lblShadowColor, 2);
            this.lblShadowColor.Name = "lblShadowColor";
            // 
            // lblDrawOutlines
            // 
            resources.ApplyResources(this.labelFour, "lblDrawOutlines");
            this.layout.SetColumnSpan(this.labelFour, 2);
            this.labelFour.Name = "lblDrawOutlines";
            // 
            // lblUpOutlineColor
            // 
            resources.ApplyResources(this.lblUpOutlineColor, "lblUpOutlineColor");
            this.layout.SetColumnSpan(this.lblUpOutlineColor, 2);
            this.lblUpOutlineColor.Name = "lblUpOutlineColor";
            // 
            // lblDownOutlineColor
            // 
            resources.ApplyResources(this.lblDownOutlineColor, "lblDownOutlineColor");
            this.layout.SetColumnSpan(this.lblDownOutlineColor, 2);
            this.lblDownOutlineColor.Name = "lblDownOutlineColor";
            // 
            // btnUpColor
            // 
            this.btnUpColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpColor.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            resources.ApplyResources(this.btnUpColor, "btnUpColor");
            this.btnUpColor.Image = ((System.Drawing.Image)(resources.GetObject("btnUpColor.Image")));
            this.btnUpColor.Name = "btnUpColor";
            this.btnUpColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnUpColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDownColor
            // 
            this.colorPickerOne.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerOne.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            resources.ApplyResources(this.colorPickerOne, "btnDownColor");
            this.colorPickerOne.Image = ((System.Drawing.Image)(resources.GetObject("btnDownColor.Image")));
            this.colorPickerOne.Name = "btnDownColor";
            this.colorPickerOne.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerOne.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnShadowColor
            // 
            this.colorPickerTwo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerTwo.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            resources.ApplyResources(this.colorPickerTwo, "btnShadowColor");
            this.colorPickerTwo.Image = ((System.Drawing.Image)(resources.GetObject("btnShadowColor.Image")));
            this.colorPickerTwo.Name = "btnShadowColor";
            this.colorPickerTwo.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerTwo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ckDrawOutlines
            // 
            // 
            // 
            // 
            this.checkBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBox, "ckDrawOutlines");
            this.checkBox.Name = "ckDrawOutlines";
            this.checkBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnUpOutlineColor
            // 
            this.btnUpOutlineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnUpOutlineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            resources.ApplyResources(this.btnUpOutlineColor, "btnUpOutlineColor");
            this.btnUpOutlineColor.Image = ((System.Drawing.Image)(resources.GetObject("btnUpOutlineColor.Image")));
            this.btnUpOutlineColor.Name = "btnUpOutlineColor";
            this.btnUpOutlineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnUpOutlineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDownOutlineColor
            // 
            this.btnDownOutlineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDownOutlineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            resources.ApplyResources(this.btnDownOutlineColor, "btnDownOutlineColor");
            this.btnDownOutlineColor.Image = ((System.Drawing.Image)(resources.GetObject("btnDownOutlineColor.Image")));
            this.btnDownOutlineColor.Name = "btnDownOutlineColor";
            this.btnDownOutlineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnDownOutlineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FormOpenPositionSettings_
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "FormOpenPositionSettings_";
            this.panel.ResumeLayout(false);
            this.layout.ResumeLayout(false);
            this.layout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panel;
        private beeTableLayoutPanel layout;
        private System.Windows.Forms.Label labelOne;
        private System.Windows.Forms.Label lblPriceLineColor;
        private System.Windows.Forms.Label labelTwo;
        private System.Windows.Forms.Label lblStyle;
        private DevComponents.DotNetBar.Controls.CheckBoxX ckLastPriceLine;
        private DevComponents.DotNetBar.ColorPickerButton colorPicker;
        private DevComponents.Editors.IntegerInput integerInput;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;
        private System.Windows.Forms.Label lblUpColor;
        private System.Windows.Forms.Label labelThree;
        private System.Windows.Forms.Label labelFour;
        private DevComponents.DotNetBar.ColorPickerButton btnUpColor;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerOne;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerTwo;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBox;
        private DevComponents.DotNetBar.ColorPickerButton btnUpOutlineColor;
        private DevComponents.DotNetBar.ColorPickerButton btnDownOutlineColor;
    }
}
