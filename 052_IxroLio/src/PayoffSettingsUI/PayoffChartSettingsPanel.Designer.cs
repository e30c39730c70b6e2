namespace PayoffSettingsUI
{
    sealed partial class PayoffChartSettingsPanel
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffChartSettingsPanel));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.profitLabel = new System.Windows.Forms.Label();
            this.compoundLabel = new System.Windows.Forms.Label();
            this.expiryLabel = new System.Windows.Forms.Label();
            this.breakEvenLabel = new System.Windows.Forms.Label();
            this.comparisonLabel = new System.Windows.Forms.Label();
            this.gridLabel = new System.Windows.Forms.Label();
            this.zeroLabel = new System.Windows.Forms.Label();
            this.disabledLabel = new System.Windows.Forms.Label();
            this.cursorLinesLabel = new System.Windows.Forms.Label();
            this.profitColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.compoundColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.expiryColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.breakEvenColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.comparisonColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.disabledColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.gridColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.zeroColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.cursorLinesColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorHeaderLabel = new System.Windows.Forms.Label();
            this.transparencyHeaderLabel = new System.Windows.Forms.Label();
            this.crosshairLabel = new System.Windows.Forms.Label();
            this.crosshairColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.transparencySlider = new DevComponents.DotNetBar.Controls.Slider();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "ქႶႨ");
            this.tableLayoutPanel1.Controls.Add(this.profitLabel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.compoundLabel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.expiryLabel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.breakEvenLabel, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.comparisonLabel, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.gridLabel, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.zeroLabel, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.disabledLabel, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cursorLinesLabel, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.profitColorPicker, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.compoundColorPicker, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.expiryColorPicker, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.breakEvenColorPicker, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.comparisonColorPicker, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.disabledColorPicker, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.gridColorPicker, 3, 8);
            this.tableLayoutPanel1.Controls.Add(this.zeroColorPicker, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.cursorLinesColorPicker, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.colorHeaderLabel, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.transparencyHeaderLabel, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.crosshairLabel, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.crosshairColorPicker, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.transparencySlider, 4, 11);
            this.tableLayoutPanel1.Name = "ႭႣ.Ⴐ";
            // 
            // profitLabel
            // 
            resources.ApplyResources(this.profitLabel, "Ⴄ");
            this.tableLayoutPanel1.SetColumnSpan(this.profitLabel, 2);
            this.profitLabel.Name = "Ⴄ";
            // 
            // compoundLabel
            // 
            resources.ApplyResources(this.compoundLabel, "Ⴅ");
            this.tableLayoutPanel1.SetColumnSpan(this.compoundLabel, 2);
            this.compoundLabel.Name = "Ⴅ";
            // 
            // expiryLabel
            // 
            resources.ApplyResources(this.expiryLabel, "expiryLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.expiryLabel, 2);
            this.expiryLabel.Name = "expiryLabel";
            // 
            // breakEvenLabel
            // 
            resources.ApplyResources(this.breakEvenLabel, "Ⴈ");
            this.tableLayoutPanel1.SetColumnSpan(this.breakEvenLabel, 2);
            this.breakEvenLabel.Name = "Ⴈ";
            // 
            // comparisonLabel
            // 
            resources.ApplyResources(this.comparisonLabel, "Ⴃ");
            this.tableLayoutPanel1.SetColumnSpan(this.comparisonLabel, 2);
            this.comparisonLabel.Name = "Ⴃ";
            // 
            // gridLabel
            // 
            resources.ApplyResources(this.gridLabel, "Ⴐ");
            this.tableLayoutPanel1.SetColumnSpan(this.gridLabel, 2);
            this.gridLabel.Name = "Ⴐ";
            // 
            // zeroLabel
            // 
            resources.ApplyResources(this.zeroLabel, "Ⴗ");
            this.tableLayoutPanel1.SetColumnSpan(this.zeroLabel, 2);
            this.zeroLabel.Name = "Ⴗ";
            // 
            // disabledLabel
            // 
            resources.ApplyResources(this.disabledLabel, "Ⴍ");
            this.tableLayoutPanel1.SetColumnSpan(this.disabledLabel, 2);
            this.disabledLabel.Name = "Ⴍ";
            // 
            // cursorLinesLabel
            // 
            resources.ApplyResources(this.cursorLinesLabel, "ႳႳ");
            this.tableLayoutPanel1.SetColumnSpan(this.cursorLinesLabel, 2);
            this.cursorLinesLabel.Name = "ႳႳ";
            // 
            // profitColorPicker
            // 
            this.profitColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.profitColorPicker, "ႳႰ");
            this.profitColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႳႰ.Image")));
            this.profitColorPicker.Name = "ႳႰ";
            this.profitColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.profitColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // compoundColorPicker
            // 
            this.compoundColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.compoundColorPicker, "ႳႤ");
            this.compoundColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႳႤ.Image")));
            this.compoundColorPicker.Name = "ႳႤ";
            this.compoundColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.compoundColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // expiryColorPicker
            // 
            this.expiryColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.expiryColorPicker, "ႳႠ");
            this.expiryColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႳႠ.Image")));
            this.expiryColorPicker.Name = "ႳႠ";
            this.expiryColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.expiryColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // breakEvenColorPicker
            // 
            this.breakEvenColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.breakEvenColorPicker, "ႳႥ");
            this.breakEvenColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႳႥ.Image")));
            this.breakEvenColorPicker.Name = "ႳႥ";
            this.breakEvenColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.breakEvenColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comparisonColorPicker
            // 
            this.comparisonColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.comparisonColorPicker, "ႳႨ");
            this.comparisonColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႳႨ.Image")));
            this.comparisonColorPicker.Name = "ႳႨ";
            this.comparisonColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.comparisonColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // disabledColorPicker
            // 
            this.disabledColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.disabledColorPicker, "ႳႣ");
            this.disabledColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႳႣ.Image")));
            this.disabledColorPicker.Name = "ႳႣ";
            this.disabledColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.disabledColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gridColorPicker
            // 
            this.gridColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.gridColorPicker, "ႳႼ");
            this.gridColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႳႼ.Image")));
            this.gridColorPicker.Name = "ႳႼ";
            this.gridColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.gridColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // zeroColorPicker
            // 
            this.zeroColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.zeroColorPicker, "ႷႭ");
            this.zeroColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႷႭ.Image")));
            this.zeroColorPicker.Name = "ႷႭ";
            this.zeroColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.zeroColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cursorLinesColorPicker
            // 
            this.cursorLinesColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cursorLinesColorPicker, "ႷႳ");
            this.cursorLinesColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႷႳ.Image")));
            this.cursorLinesColorPicker.Name = "ႷႳ";
            this.cursorLinesColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cursorLinesColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorHeaderLabel
            // 
            resources.ApplyResources(this.colorHeaderLabel, "ႷႷ");
            this.colorHeaderLabel.Name = "ႷႷ";
            // 
            // transparencyHeaderLabel
            // 
            resources.ApplyResources(this.transparencyHeaderLabel, "ႷႰ");
            this.transparencyHeaderLabel.Name = "ႷႰ";
            // 
            // crosshairLabel
            // 
            resources.ApplyResources(this.crosshairLabel, "crosshairLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.crosshairLabel, 2);
            this.crosshairLabel.Name = "crosshairLabel";
            // 
            // crosshairColorPicker
            // 
            this.crosshairColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.crosshairColorPicker, "crosshairColorPicker");
            this.crosshairColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("crosshairColorPicker.Image")));
            this.crosshairColorPicker.Name = "crosshairColorPicker";
            this.crosshairColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.crosshairColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // transparencySlider
            // 
            resources.ApplyResources(this.transparencySlider, "ႷႥ");
            // 
            // 
            // 
            this.transparencySlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.transparencySlider.LabelVisible = false;
            this.transparencySlider.Maximum = 255;
            this.transparencySlider.Name = "ႷႥ";
            this.transparencySlider.Step = 16;
            this.transparencySlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.transparencySlider.Value = 0;
            // 
            // PayoffChartSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "frmPayoffTemplateSettings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label profitLabel;
        private System.Windows.Forms.Label compoundLabel;
        private System.Windows.Forms.Label expiryLabel;
        private System.Windows.Forms.Label breakEvenLabel;
        private System.Windows.Forms.Label comparisonLabel;
        private System.Windows.Forms.Label gridLabel;
        private System.Windows.Forms.Label zeroLabel;
        private System.Windows.Forms.Label disabledLabel;
        private System.Windows.Forms.Label cursorLinesLabel;
        internal DevComponents.DotNetBar.ColorPickerButton profitColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton compoundColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton expiryColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton breakEvenColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton comparisonColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton disabledColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton gridColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton zeroColorPicker;
        internal DevComponents.DotNetBar.ColorPickerButton cursorLinesColorPicker;
        private System.Windows.Forms.Label colorHeaderLabel;
        private System.Windows.Forms.Label transparencyHeaderLabel;
        private System.Windows.Forms.Label crosshairLabel;
        internal DevComponents.DotNetBar.ColorPickerButton crosshairColorPicker;
        private DevComponents.DotNetBar.Controls.Slider transparencySlider;

    }
}
