namespace PortfolioCharts
{
    partial class HedgeSettingsControl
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
                components = null;
                portfolio = null;
            }
            base.Dispose(disposing);
        }

        #region Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeSettingsControl));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblConfidenceLevel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboRiskFreeInstrument = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblHedgingPeriods = new System.Windows.Forms.Label();
            this.numHedgingPeriods = new DevComponents.Editors.IntegerInput();
            this.labelX4 = new System.Windows.Forms.Label();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHedgingPeriods)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblConfidenceLevel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboRiskFreeInstrument, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHedgingPeriods, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.numHedgingPeriods, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelX4, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblConfidenceLevel
            // 
            resources.ApplyResources(this.lblConfidenceLevel, "lblConfidenceLevel");
            this.lblConfidenceLevel.Name = "lblConfidenceLevel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cboRiskFreeInstrument
            // 
            this.cboRiskFreeInstrument.DisplayMember = "Text";
            resources.ApplyResources(this.cboRiskFreeInstrument, "cboRiskFreeInstrument");
            this.cboRiskFreeInstrument.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRiskFreeInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRiskFreeInstrument.ForeColor = System.Drawing.Color.Black;
            this.cboRiskFreeInstrument.FormattingEnabled = true;
            this.cboRiskFreeInstrument.Name = "cboRiskFreeInstrument";
            this.cboRiskFreeInstrument.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblHedgingPeriods
            // 
            resources.ApplyResources(this.lblHedgingPeriods, "lblHedgingPeriods");
            this.tableLayoutPanel1.SetColumnSpan(this.lblHedgingPeriods, 2);
            this.styleManager1.SetEnableAmbientSettings(this.lblHedgingPeriods, DevComponents.DotNetBar.eAmbientSettings.None);
            this.lblHedgingPeriods.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblHedgingPeriods.Name = "lblHedgingPeriods";
            // 
            // numHedgingPeriods
            // 
            // 
            // 
            // 
            this.numHedgingPeriods.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numHedgingPeriods.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numHedgingPeriods.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numHedgingPeriods, "numHedgingPeriods");
            this.numHedgingPeriods.MinValue = 1;
            this.numHedgingPeriods.Name = "numHedgingPeriods";
            this.numHedgingPeriods.ShowUpDown = true;
            this.numHedgingPeriods.Value = 1;
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.tableLayoutPanel1.SetColumnSpan(this.labelX4, 2);
            this.labelX4.Name = "labelX4";
            // 
            // HedgeSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "frmHedgeSettings";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHedgingPeriods)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelX4;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboRiskFreeInstrument;
        private System.Windows.Forms.Label lblConfidenceLevel;
        private System.Windows.Forms.Label lblHedgingPeriods;
        private DevComponents.Editors.IntegerInput numHedgingPeriods;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManager1;
    }
}
