namespace App.Grids
{
    partial class NoticeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.PictureBox iconPictureBox;
        public System.Windows.Forms.Label MessageLabel;
        private DevComponents.DotNetBar.PanelEx contentPanel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.controlSet.Ⴐ = new beeUI.beeTableLayoutPanel();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.controlSet.Ⴃ = new DevComponents.DotNetBar.ButtonX();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.controlSet.Ⴐ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.controlSet.Ⴐ.BackColor = System.Drawing.Color.Transparent;
            this.controlSet.Ⴐ.ColumnCount = 5;
            this.controlSet.Ⴐ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.controlSet.Ⴐ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.controlSet.Ⴐ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.controlSet.Ⴐ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.controlSet.Ⴐ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.controlSet.Ⴐ.Controls.Add(this.iconPictureBox, 1, 1);
            this.controlSet.Ⴐ.Controls.Add(this.controlSet.Ⴃ, 3, 3);
            this.controlSet.Ⴐ.Controls.Add(this.MessageLabel, 2, 1);
            this.controlSet.Ⴐ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlSet.Ⴐ.Location = new System.Drawing.Point(0, 0);
            this.controlSet.Ⴐ.Name = "tlp";
            this.controlSet.Ⴐ.RowCount = 5;
            this.controlSet.Ⴐ.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.controlSet.Ⴐ.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.controlSet.Ⴐ.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlSet.Ⴐ.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.controlSet.Ⴐ.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.controlSet.Ⴐ.Size = new System.Drawing.Size(466, 214);
            this.controlSet.Ⴐ.TabIndex = 0;
            // 
            // pictureBoxChart
            // 
            this.iconPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconPictureBox.Location = new System.Drawing.Point(15, 11);
            this.iconPictureBox.Name = "pictureBoxChart";
            this.iconPictureBox.Size = new System.Drawing.Size(128, 128);
            this.iconPictureBox.TabIndex = 0;
            this.iconPictureBox.TabStop = false;
            //
            // btnStop
            // 
            this.controlSet.Ⴃ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controlSet.Ⴃ.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.controlSet.Ⴃ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlSet.Ⴃ.Location = new System.Drawing.Point(375, 181);
            this.controlSet.Ⴃ.Name = "btnStop";
            this.controlSet.Ⴃ.Size = new System.Drawing.Size(74, 22);
            this.controlSet.Ⴃ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controlSet.Ⴃ.TabIndex = 1;
            this.controlSet.Ⴃ.Text = "&Stop";
            // 
            // lblResult
            // 
            this.MessageLabel.AutoSize = true;
            this.controlSet.Ⴐ.SetColumnSpan(this.MessageLabel, 2);
            this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageLabel.Location = new System.Drawing.Point(149, 8);
            this.MessageLabel.Name = "lblResult";
            this.controlSet.Ⴐ.SetRowSpan(this.MessageLabel, 2);
            this.MessageLabel.Size = new System.Drawing.Size(300, 170);
            this.MessageLabel.TabIndex = 2;
            this.MessageLabel.Text = "...";
            this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlResult
            // 
            this.contentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.controlSet.Ⴐ);
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "pnlResult";
            this.contentPanel.Size = new System.Drawing.Size(466, 214);
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            this.contentPanel.TabIndex = 3;
            // 
            // frmCointegrationMonitor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(466, 214);
            this.Controls.Add(this.contentPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCointegrationMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cointegration monitor";
            this.controlSet.Ⴐ.ResumeLayout(false);
            this.controlSet.Ⴐ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
