namespace PayoffSettingsUI
{
    partial class PortfolioDataColorsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioDataColorsControl));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.deltaColorLabel = new System.Windows.Forms.Label();
            this.thetaColorLabel = new System.Windows.Forms.Label();
            this.vegaColorLabel = new System.Windows.Forms.Label();
            this.rhoColorLabel = new System.Windows.Forms.Label();
            this.negativeNumbersColorLabel = new System.Windows.Forms.Label();
            this.deltaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.thetaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.vegaColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.rhoColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.negativeNumbersColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 6;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel.Controls.Add(this.deltaColorLabel, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.thetaColorLabel, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.vegaColorLabel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.rhoColorLabel, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.negativeNumbersColorLabel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.deltaColorPicker, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.thetaColorPicker, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.vegaColorPicker, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.rhoColorPicker, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.negativeNumbersColorPicker, 3, 5);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = SettingsPanel.ReadCachedString(508078133, 15, 5);
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(374, 280);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // deltaColorLabel
            // 
            this.deltaColorLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.deltaColorLabel, 2);
            this.deltaColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deltaColorLabel.Location = new System.Drawing.Point(11, 8);
            this.deltaColorLabel.Name = SettingsPanel.ReadCachedString(508078540, 9, 8);
            this.deltaColorLabel.Size = new System.Drawing.Size(173, 26);
            this.deltaColorLabel.TabIndex = 0;
            this.deltaColorLabel.Text = IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(0, 194455536, typeof(IxroLio.Payoff.frmComparisonPayoffSettings.ႣႣႥ));
            this.deltaColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // thetaColorLabel
            // 
            this.thetaColorLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.thetaColorLabel, 2);
            this.thetaColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thetaColorLabel.Location = new System.Drawing.Point(11, 34);
            this.thetaColorLabel.Name = SettingsPanel.ReadCachedString(508078126, 29, 2);
            this.thetaColorLabel.Size = new System.Drawing.Size(173, 26);
            this.thetaColorLabel.TabIndex = 2;
            this.thetaColorLabel.Text = IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(4, 194455492, typeof(PayoffSettingsPanel));
            this.thetaColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // vegaColorLabel
            // 
            this.vegaColorLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.vegaColorLabel, 2);
            this.vegaColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vegaColorLabel.Location = new System.Drawing.Point(11, 60);
            this.vegaColorLabel.Name = SettingsPanel.ReadCachedString(508078533, 7, 5);
            this.vegaColorLabel.Size = new System.Drawing.Size(173, 26);
            this.vegaColorLabel.TabIndex = 3;
            this.vegaColorLabel.Text = IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(5, 194455517, typeof(IxroLio.Payoff.ctlSimplePayoff.b));
            this.vegaColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rhoColorLabel
            // 
            this.rhoColorLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.rhoColorLabel, 2);
            this.rhoColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rhoColorLabel.Location = new System.Drawing.Point(11, 86);
            this.rhoColorLabel.Name = SettingsPanel.ReadCachedString(508078120, 7, 0);
            this.rhoColorLabel.Size = new System.Drawing.Size(173, 26);
            this.rhoColorLabel.TabIndex = 4;
            this.rhoColorLabel.Text = IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(6, 194455509, typeof(IxroLio.Payoff.frmPayoffTemplateSettings));
            this.rhoColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // negativeNumbersColorLabel
            // 
            this.negativeNumbersColorLabel.AutoSize = true;
            this.tableLayoutPanel.SetColumnSpan(this.negativeNumbersColorLabel, 2);
            this.negativeNumbersColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.negativeNumbersColorLabel.Location = new System.Drawing.Point(11, 112);
            this.negativeNumbersColorLabel.Name = SettingsPanel.ReadCachedString(508078141, 6, 1);
            this.negativeNumbersColorLabel.Size = new System.Drawing.Size(173, 26);
            this.negativeNumbersColorLabel.TabIndex = 51;
            this.negativeNumbersColorLabel.Text = PayoffSettingsControl.ResolveStringTable(2, 848152119, typeof(IxroLio.Payoff.Controls.ctlChartsCompound.CurrentViewEnum));
            this.negativeNumbersColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // deltaColorPicker
            // 
            this.deltaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.deltaColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deltaColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(PayoffSettingsControl.ResolveStringTable(8, 848152163, typeof(IPayoffSettingsView)))));
            this.deltaColorPicker.Location = new System.Drawing.Point(190, 11);
            this.deltaColorPicker.Name = SettingsPanel.ReadCachedString(508078140, 11, 4);
            this.deltaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.deltaColorPicker.Size = new System.Drawing.Size(44, 20);
            this.deltaColorPicker.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.deltaColorPicker.TabIndex = 10;
            // 
            // thetaColorPicker
            // 
            this.thetaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.thetaColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thetaColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(PayoffSettingsControl.ResolveStringTable(0, 848152187, typeof(IxroLio.Payoff.ctlXHistoryRiskReward.c)))));
            this.thetaColorPicker.Location = new System.Drawing.Point(190, 37);
            this.thetaColorPicker.Name = SettingsPanel.ReadCachedString(508078937, 9, 5);
            this.thetaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.thetaColorPicker.Size = new System.Drawing.Size(44, 20);
            this.thetaColorPicker.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.thetaColorPicker.TabIndex = 20;
            // 
            // vegaColorPicker
            // 
            this.vegaColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.vegaColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vegaColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(0, 194455443, typeof(PayoffTemplateSettingsControl)))));
            this.vegaColorPicker.Location = new System.Drawing.Point(190, 63);
            this.vegaColorPicker.Name = SettingsPanel.ReadCachedString(508078113, 24, 5);
            this.vegaColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.vegaColorPicker.Size = new System.Drawing.Size(44, 20);
            this.vegaColorPicker.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.vegaColorPicker.TabIndex = 30;
            // 
            // rhoColorPicker
            // 
            this.rhoColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.rhoColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rhoColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(6, 194455417, typeof(IxroLio.Payoff.ctlXHistoryRiskReward.ႣႣႨ)))));
            this.rhoColorPicker.Location = new System.Drawing.Point(190, 89);
            this.rhoColorPicker.Name = PayoffSettingsControl.ResolveStringTable(6, 848152110, typeof(IxroLio.Payoff.frmComparisonPayoffSettings));
            this.rhoColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.rhoColorPicker.Size = new System.Drawing.Size(44, 20);
            this.rhoColorPicker.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.rhoColorPicker.TabIndex = 40;
            // 
            // negativeNumbersColorPicker
            // 
            this.negativeNumbersColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.negativeNumbersColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.negativeNumbersColorPicker.Image = ((System.Drawing.Image)(resources.GetObject(IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(5, 194455415, typeof(IxroLio.Payoff.ctlComparisonPayoff.ႣႥႤ)))));
            this.negativeNumbersColorPicker.Location = new System.Drawing.Point(190, 115);
            this.negativeNumbersColorPicker.Name = PayoffSettingsControl.ResolveStringTable(1, 848152108, typeof(IxroLio.Payoff.ctlComparisonPayoff.ႣႥႼ));
            this.negativeNumbersColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.negativeNumbersColorPicker.Size = new System.Drawing.Size(44, 20);
            this.negativeNumbersColorPicker.Style = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
            this.negativeNumbersColorPicker.TabIndex = 50;
            // 
            // PortfolioDataColorsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(1, 194454948, typeof(IxroLio.Payoff.Resources.ctlSimplePayoff)), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = IxroLio.Payoff.frmPayoffTemplateSettings.ႰႥ(1, 194455368, typeof(IxroLio.Payoff.ctlXHistoryRiskReward.ႣႣႤ));
            this.Size = new System.Drawing.Size(374, 280);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label deltaColorLabel;
        private System.Windows.Forms.Label thetaColorLabel;
        private System.Windows.Forms.Label vegaColorLabel;
        private System.Windows.Forms.Label rhoColorLabel;
        private System.Windows.Forms.Label negativeNumbersColorLabel;
        private DevComponents.DotNetBar.ColorPickerButton deltaColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton thetaColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton vegaColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton rhoColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton negativeNumbersColorPicker;
    }
}
