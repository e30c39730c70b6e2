namespace PortfolioCharts
{
    sealed partial class CurrencyRateEditor
    {
        private System.ComponentModel.IContainer components = null;
        private beeUI.beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label umntDescription;
        private beeUI.beeDoubleInput umntValue;
        private beeUI.beeDoubleInput dblRate;
        private System.Windows.Forms.Label lblInverseCurrency;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tableLayout = new beeUI.beeTableLayoutPanel();
            umntDescription = new System.Windows.Forms.Label();
            umntValue = new beeUI.beeDoubleInput();
            dblRate = new beeUI.beeDoubleInput();
            lblInverseCurrency = new System.Windows.Forms.Label();
            tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(umntValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dblRate)).BeginInit();
            this.SuspendLayout();

            tableLayout.ColumnCount = 4;
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayout.Controls.Add(umntDescription, 0, 0);
            tableLayout.Controls.Add(umntValue, 1, 0);
            tableLayout.Controls.Add(dblRate, 3, 0);
            tableLayout.Controls.Add(lblInverseCurrency, 2, 0);
            tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayout.Location = new System.Drawing.Point(0, 0);
            tableLayout.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295505, null, 4, typeof(PortfolioGridControl2.AlertGridPanel));
            tableLayout.RowCount = 1;
            tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayout.Size = new System.Drawing.Size(450, 28);
            tableLayout.TabIndex = 0;

            umntDescription.AutoSize = true;
            umntDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            umntDescription.Location = new System.Drawing.Point(3, 0);
            umntDescription.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(0, 205945641, 6);
            umntDescription.Size = new System.Drawing.Size(94, 28);
            umntDescription.TabIndex = 0;
            umntDescription.Text = LabelStyleSetter.Ⴐ(424912794, 7L, 1);
            umntDescription.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            umntValue.AllowEmptyState = false;
            BackgroundHelpers.SetAutoSetDisplayFormat(umntValue, true, 900, 912);
            JsonRestSerializer.SetAutoSetIncrement(umntValue, false, 16, 'P');
            umntValue.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196449, 3, 11, 8);
            umntValue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            umntValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            umntValue.Dock = System.Windows.Forms.DockStyle.Fill;
            umntValue.Increment = 1D;
            umntValue.Location = new System.Drawing.Point(103, 3);
            umntValue.MinValue = 0D;
            umntValue.Name = PortfolioChartControl2.DecodeText(6, 975719912, null);
            umntValue.ShowUpDown = true;
            umntValue.Size = new System.Drawing.Size(119, 22);
            umntValue.TabIndex = 1;
            umntValue.Value = 1.0D;
            umntValue.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;

            dblRate.AllowEmptyState = false;
            BackgroundHelpers.SetAutoSetDisplayFormat(dblRate, true, 72, 92);
            JsonRestSerializer.SetAutoSetIncrement(dblRate, false, 127, '?');
            dblRate.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196454, 4, 0, 12);
            dblRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dblRate.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            dblRate.Dock = System.Windows.Forms.DockStyle.Fill;
            dblRate.Increment = 1D;
            dblRate.Location = new System.Drawing.Point(328, 3);
            dblRate.MinValue = 0D;
            dblRate.Name = KeyHelpers.ႨႨ(6, 5L, 6, 1133357061);
            dblRate.ShowUpDown = true;
            dblRate.Size = new System.Drawing.Size(119, 22);
            dblRate.TabIndex = 2;
            dblRate.Value = 1.0D;
            dblRate.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;

            lblInverseCurrency.AutoSize = true;
            lblInverseCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            lblInverseCurrency.Location = new System.Drawing.Point(228, 0);
            lblInverseCurrency.Name = KeyHelpers.ႨႨ(6, 5L, 3, 1133357113);
            lblInverseCurrency.Size = new System.Drawing.Size(94, 28);
            lblInverseCurrency.TabIndex = 3;
            lblInverseCurrency.Text = LabelStyleSetter.Ⴐ(424912799, 11L, 4);
            lblInverseCurrency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(tableLayout);
            this.Font = new System.Drawing.Font(ChartTextHelper.ႨႨ(13, 141280520, 8), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = PortfolioTabView2.LookupString(1879562725, typeof(IxroLio.Portfolio.Import.GallalorImport.ႠႤႼႼ), 3, 'o');
            this.Size = new System.Drawing.Size(450, 28);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(umntValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dblRate)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
