namespace PortfolioCharts
{
    internal sealed partial class PortfolioCorrelationPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioCorrelationPanel));
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.chkUseCorrelation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblMainUnderlying = new System.Windows.Forms.Label();
            this.txtMainUnderlying = new System.Windows.Forms.Label();
            this.cmbMainUnderlying = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblSelectedStrategiesOnly = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.Color.Empty;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.tableLayoutPanel1);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkUseCorrelation, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtMainUnderlying, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblMainUnderlying, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cmbMainUnderlying, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSelectedStrategiesOnly, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkUseCorrelation
            // 
            // 
            // 
            // 
            this.chkUseCorrelation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkUseCorrelation, "chkUseCorrelation");
            this.chkUseCorrelation.Name = "chkUseCorrelation";
            this.chkUseCorrelation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chkUseCorrelation.CheckedChanged += new System.EventHandler(this.chkUseCorrelation_CheckedChanged);
            // 
            // txtMainUnderlying
            // 
            resources.ApplyResources(this.txtMainUnderlying, "txtMainUnderlying");
            this.txtMainUnderlying.Name = "txtMainUnderlying";
            // 
            // lblMainUnderlying
            // 
            resources.ApplyResources(this.lblMainUnderlying, "lblMainUnderlying");
            this.lblMainUnderlying.Name = "lblMainUnderlying";
            // 
            // cmbMainUnderlying
            // 
            this.cmbMainUnderlying.DisplayMember = "Text";
            resources.ApplyResources(this.cmbMainUnderlying, "cmbMainUnderlying");
            this.cmbMainUnderlying.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMainUnderlying.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMainUnderlying.FormattingEnabled = true;
            this.cmbMainUnderlying.Name = "cmbMainUnderlying";
            this.cmbMainUnderlying.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblSelectedStrategiesOnly
            // 
            resources.ApplyResources(this.lblSelectedStrategiesOnly, "lblSelectedStrategiesOnly");
            this.tableLayoutPanel1.SetColumnSpan(this.lblSelectedStrategiesOnly, 2);
            this.lblSelectedStrategiesOnly.Name = "lblSelectedStrategiesOnly";
            // 
            // PortfolioCorrelationPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.Name = "PortfolioCorrelationPanel";
            this.pnlMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx pnlMain;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblSelectedStrategiesOnly;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbMainUnderlying;
        private System.Windows.Forms.Label lblMainUnderlying;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkUseCorrelation;
        private System.Windows.Forms.Label txtMainUnderlying;
    }
}
