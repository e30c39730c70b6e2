namespace ChartDialogs
{
    partial class StrategyOrderParametersPanel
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyOrderParametersPanel));
            this.parameterControls.label = new System.Windows.Forms.Label();
            this.containerPanel = new DevComponents.DotNetBar.PanelEx();
            this.parameterControls.layout = new beeUI.beeTableLayoutPanel();
            this.parameterControls.groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pnlManualEntry = new System.Windows.Forms.TableLayoutPanel();
            this.Panel8 = new System.Windows.Forms.Panel();
            this.containerPanel.SuspendLayout();
            this.parameterControls.layout.SuspendLayout();
            this.parameterControls.groupPanel.SuspendLayout();
            this.pnlManualEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStrategyName
            // 
            resources.ApplyResources(this.parameterControls.label, "lblStrategyName");
            this.parameterControls.label.Text = miraFen.Resources.ctlSidebarStrategy.OrderParametersText();
            this.parameterControls.label.Name = "lblStrategyName";
            // 
            // containerPanel
            // 
            resources.ApplyResources(this.containerPanel, "containerPanel");
            this.containerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.containerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.containerPanel.Controls.Add(this.parameterControls.layout);
            this.containerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.containerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.containerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.containerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.containerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.containerPanel.Style.GradientAngle = 90;
            // 
            // pnlProperties
            // 
            resources.ApplyResources(this.parameterControls.layout, "pnlProperties");
            this.parameterControls.layout.Controls.Add(this.parameterControls.groupPanel, 1, 1);
            this.parameterControls.layout.Name = "pnlProperties";
            // 
            // secuityTypeGroup1
            // 
            resources.ApplyResources(this.parameterControls.groupPanel, "secuityTypeGroup1");
            this.parameterControls.groupPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.parameterControls.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.parameterControls.groupPanel.Controls.Add(this.pnlManualEntry);
            this.parameterControls.groupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.parameterControls.groupPanel.Name = "secuityTypeGroup1";
            this.parameterControls.groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.parameterControls.groupPanel.Style.BackColorGradientAngle = 90;
            this.parameterControls.groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.parameterControls.groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parameterControls.groupPanel.Style.BorderBottomWidth = 1;
            this.parameterControls.groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.parameterControls.groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parameterControls.groupPanel.Style.BorderLeftWidth = 1;
            this.parameterControls.groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parameterControls.groupPanel.Style.BorderRightWidth = 1;
            this.parameterControls.groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parameterControls.groupPanel.Style.BorderTopWidth = 1;
            this.parameterControls.groupPanel.Style.CornerDiameter = 4;
            this.parameterControls.groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.parameterControls.groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.parameterControls.groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.parameterControls.groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.parameterControls.groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.parameterControls.groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pnlManualEntry
            // 
            resources.ApplyResources(this.pnlManualEntry, "pnlManualEntry");
            this.pnlManualEntry.BackColor = System.Drawing.Color.Transparent;
            this.pnlManualEntry.Controls.Add(this.parameterControls.label, 1, 2);
            this.pnlManualEntry.Controls.Add(this.Panel8, 1, 1);
            this.pnlManualEntry.Name = "pnlManualEntry";
            // 
            // Panel8
            // 
            resources.ApplyResources(this.Panel8, "Panel8");
            this.Panel8.Name = "Panel8";
            // 
            // miraFen.Forms.SubViews.ctlSidebarStrategy_OrderParameters
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.containerPanel);
            this.Name = "miraFen.Forms.SubViews.ctlSidebarStrategy_OrderParameters";
            this.containerPanel.ResumeLayout(false);
            this.parameterControls.layout.ResumeLayout(false);
            this.parameterControls.groupPanel.ResumeLayout(false);
            this.pnlManualEntry.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevComponents.DotNetBar.PanelEx containerPanel;
        private System.Windows.Forms.TableLayoutPanel pnlManualEntry;
        private System.Windows.Forms.Panel Panel8;
    }
}
