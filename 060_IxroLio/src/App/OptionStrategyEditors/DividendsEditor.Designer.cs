namespace App.OptionStrategyEditors
{
    partial class DividendsEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDetails = new DevComponents.DotNetBar.PanelEx();
            this.tblDetails = new beeUI.beeTableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblTaxation = new System.Windows.Forms.Label();
            this.inpTaxationPercent = new beeUI.beeDoubleInput();
            this.inpMinimalPercent = new beeUI.beeDoubleInput();
            this.pnlDetails.SuspendLayout();
            this.tblDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inpTaxationPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inpMinimalPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDetails
            // 
            this.pnlDetails.CanvasColor = System.Drawing.Color.Empty;
            this.pnlDetails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.pnlDetails.Controls.Add(this.tblDetails);
            this.pnlDetails.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(443, 337);
            this.pnlDetails.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDetails.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDetails.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDetails.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDetails.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDetails.Style.GradientAngle = 90;
            this.pnlDetails.TabIndex = 0;
            // 
            // tblDetails
            // 
            this.tblDetails.ColumnCount = 3;
            this.tblDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblDetails.Controls.Add(this.lblName, 0, 1);
            this.tblDetails.Controls.Add(this.lblTaxation, 0, 2);
            this.tblDetails.Controls.Add(this.inpTaxationPercent, 1, 1);
            this.tblDetails.Controls.Add(this.inpMinimalPercent, 1, 2);
            this.tblDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDetails.Location = new System.Drawing.Point(0, 0);
            this.tblDetails.Name = "tblDetails";
            this.tblDetails.RowCount = 4;
            this.tblDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDetails.Size = new System.Drawing.Size(443, 337);
            this.tblDetails.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(3, 16);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(190, 26);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxation
            // 
            this.lblTaxation.AutoSize = true;
            this.lblTaxation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTaxation.Location = new System.Drawing.Point(3, 42);
            this.lblTaxation.Name = "lblTaxation";
            this.lblTaxation.Size = new System.Drawing.Size(190, 26);
            this.lblTaxation.TabIndex = 1;
            this.lblTaxation.Text = "";
            this.lblTaxation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // inpTaxationPercent
            // 
            this.inpTaxationPercent.AllowEmptyState = false;
            this.inpTaxationPercent.AutoSetDisplayFormat = true;
            this.inpTaxationPercent.AutoSetIncrement = false;
            this.inpTaxationPercent.BackgroundStyle.Class = "";
            this.inpTaxationPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inpTaxationPercent.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tblDetails.SetColumnSpan(this.inpTaxationPercent, 2);
            this.inpTaxationPercent.DisplayFormat = "0.###";
            this.inpTaxationPercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inpTaxationPercent.Increment = 1D;
            this.inpTaxationPercent.Location = new System.Drawing.Point(199, 19);
            this.inpTaxationPercent.Name = "inpTaxationPercent";
            this.inpTaxationPercent.ShowUpDown = true;
            this.inpTaxationPercent.Size = new System.Drawing.Size(241, 22);
            this.inpTaxationPercent.TabIndex = 2;
            this.inpTaxationPercent.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // inpMinimalPercent
            // 
            this.inpMinimalPercent.AllowEmptyState = false;
            this.inpMinimalPercent.AutoSetDisplayFormat = true;
            this.inpMinimalPercent.AutoSetIncrement = false;
            this.inpMinimalPercent.BackgroundStyle.Class = "";
            this.inpMinimalPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inpMinimalPercent.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tblDetails.SetColumnSpan(this.inpMinimalPercent, 2);
            this.inpMinimalPercent.DisplayFormat = "0.###";
            this.inpMinimalPercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inpMinimalPercent.Increment = 1D;
            this.inpMinimalPercent.Location = new System.Drawing.Point(199, 45);
            this.inpMinimalPercent.Name = "inpMinimalPercent";
            this.inpMinimalPercent.ShowUpDown = true;
            this.inpMinimalPercent.Size = new System.Drawing.Size(241, 22);
            this.inpMinimalPercent.TabIndex = 3;
            this.inpMinimalPercent.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // DividendsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDetails);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlEditDividends";
            this.Size = new System.Drawing.Size(443, 337);
            this.pnlDetails.ResumeLayout(false);
            this.tblDetails.ResumeLayout(false);
            this.tblDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inpTaxationPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inpMinimalPercent)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx pnlDetails;
        private beeUI.beeTableLayoutPanel tblDetails;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTaxation;
        private beeUI.beeDoubleInput inpTaxationPercent;
        private beeUI.beeDoubleInput inpMinimalPercent;
    }
}
