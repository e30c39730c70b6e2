using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    partial class HedgeSettingsControl
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx pnlContainer;
        private System.Windows.Forms.Label lblCorrelation;
        private System.Windows.Forms.Label lblExplanationMontecarlo;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboCorrelation;
        private System.Windows.Forms.Label lblExposureAtRisk;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkUseUnderlyingCor;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeSettingsControl));
            this.pnlContainer = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.chkUseUnderlyingCor = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblExplanationMontecarlo = new System.Windows.Forms.Label();
            this.lblCorrelation = new System.Windows.Forms.Label();
            this.cboCorrelation = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblExposureAtRisk = new System.Windows.Forms.Label();
            this.pnlContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.CanvasColor = System.Drawing.Color.Empty;
            this.pnlContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContainer.Controls.Add(this.tableLayoutPanel1);
            this.pnlContainer.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlContainer.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlContainer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContainer.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkUseUnderlyingCor, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblExplanationMontecarlo, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCorrelation, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboCorrelation, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblExposureAtRisk, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkUseUnderlyingCor
            // 
            this.chkUseUnderlyingCor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkUseUnderlyingCor, "chkUseUnderlyingCor");
            this.chkUseUnderlyingCor.Name = "chkUseUnderlyingCor";
            this.chkUseUnderlyingCor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkUseUnderlyingCor.CheckedChanged += new System.EventHandler(this.chkUseUnderlyingCor_CheckedChanged);
            // 
            // lblExplanationMontecarlo
            // 
            resources.ApplyResources(this.lblExplanationMontecarlo, "lblExplanationMontecarlo");
            this.lblExplanationMontecarlo.Name = "lblExplanationMontecarlo";
            // 
            // lblCorrelation
            // 
            resources.ApplyResources(this.lblCorrelation, "lblCorrelation");
            this.lblCorrelation.Name = "lblCorrelation";
            // 
            // cboCorrelation
            // 
            this.cboCorrelation.DisplayMember = "Text";
            resources.ApplyResources(this.cboCorrelation, "cboCorrelation");
            this.cboCorrelation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCorrelation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCorrelation.FormattingEnabled = true;
            this.cboCorrelation.Name = "cboCorrelation";
            this.cboCorrelation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblExposureAtRisk
            // 
            resources.ApplyResources(this.lblExposureAtRisk, "lblExposureAtRisk");
            this.tableLayoutPanel1.SetColumnSpan(this.lblExposureAtRisk, 2);
            this.lblExposureAtRisk.Name = "lblExposureAtRisk";
            // 
            // HedgeSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContainer);
            this.DoubleBuffered = true;
            this.Name = "ctlAssetHistograms";
            this.pnlContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
