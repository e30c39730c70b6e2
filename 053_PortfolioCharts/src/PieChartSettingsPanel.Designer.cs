using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PieChartSettingsPanel : System.Windows.Forms.UserControl
    {
        protected galdaLio.Portfolio.PortfolioData portfolioData;
        private IContainer components = null;

        private beeUI.beeTableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblPieChartColors;
        private System.Windows.Forms.Label lblColorBackgroundTop;
        private System.Windows.Forms.Label lblColorBackgroundBottom;
        private System.Windows.Forms.Label lblColorForeground;
        private System.Windows.Forms.Label lblColorDisabled;
        private System.Windows.Forms.Label lblPieChartExcludeZeroStrategies;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkPieChartExcludeZeroStrategies;
        private DevComponents.DotNetBar.ColorPickerButton clrPieChartColorBackgroundTop;
        private DevComponents.DotNetBar.ColorPickerButton clrPieChartColorBackgroundBottom;
        private DevComponents.DotNetBar.ColorPickerButton clrPieChartColorForeground;
        private DevComponents.DotNetBar.ColorPickerButton clrPieChartColorDisabled;
        private DevComponents.DotNetBar.PanelEx pcsPieChartSettings;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public galdaLio.Portfolio.PortfolioData Portfolio { get { return this.portfolioData; } set { this.portfolioData = value; this.display(); } }

        public PieChartSettingsPanel(galdaLio.Portfolio.PortfolioData portfolio)
        {
            InitializeComponent();
            this.portfolioData = portfolio;
            this.display();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }
            if (disposing)
            {
                this.portfolioData = null;
            }
            base.Dispose(disposing);
        }

        private void display()
        {
            if (this.portfolioData is null) return;
            if (this.portfolioData.ChartsViewSettings is null) return;
            var settings = this.portfolioData.ChartsViewSettings.MarginsPieChart;
            if (settings is galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings stg)
            {
                this.clrPieChartColorBackgroundTop.SelectedColor = stg.BackgroundTopColor;
                this.clrPieChartColorBackgroundBottom.SelectedColor = stg.BackgroundBottomColor;
                this.clrPieChartColorForeground.SelectedColor = stg.ForegroundColor;
                this.clrPieChartColorDisabled.SelectedColor = stg.DisabledColor;
                this.chkPieChartExcludeZeroStrategies.Checked = stg.ExcludeZeroStrategies;
            }
        }
        public void SaveSettings()
        {
            if (this.portfolioData is null) return;
            if (this.portfolioData.ChartsViewSettings is null) return;
            var settings = this.portfolioData.ChartsViewSettings.MarginsPieChart;
            if (settings is galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings stg)
            {
                stg.BackgroundTopColor = this.clrPieChartColorBackgroundTop.SelectedColor;
                stg.BackgroundBottomColor = this.clrPieChartColorBackgroundBottom.SelectedColor;
                stg.ForegroundColor = this.clrPieChartColorForeground.SelectedColor;
                stg.DisabledColor = this.clrPieChartColorDisabled.SelectedColor;
                stg.ExcludeZeroStrategies = this.chkPieChartExcludeZeroStrategies.Checked;
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PieChartSettingsPanel));
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.lblPieChartColors = new System.Windows.Forms.Label();
            this.lblColorBackgroundTop = new System.Windows.Forms.Label();
            this.lblColorBackgroundBottom = new System.Windows.Forms.Label();
            this.lblColorForeground = new System.Windows.Forms.Label();
            this.lblColorDisabled = new System.Windows.Forms.Label();
            this.lblPieChartExcludeZeroStrategies = new System.Windows.Forms.Label();
            this.chkPieChartExcludeZeroStrategies = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.clrPieChartColorBackgroundTop = new DevComponents.DotNetBar.ColorPickerButton();
            this.clrPieChartColorBackgroundBottom = new DevComponents.DotNetBar.ColorPickerButton();
            this.clrPieChartColorForeground = new DevComponents.DotNetBar.ColorPickerButton();
            this.clrPieChartColorDisabled = new DevComponents.DotNetBar.ColorPickerButton();
            this.pcsPieChartSettings = new DevComponents.DotNetBar.PanelEx();
            this.tlpMain.SuspendLayout();
            this.pcsPieChartSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.lblPieChartColors, 2, 1);
            this.tlpMain.Controls.Add(this.lblColorBackgroundTop, 1, 2);
            this.tlpMain.Controls.Add(this.lblColorBackgroundBottom, 1, 3);
            this.tlpMain.Controls.Add(this.lblColorForeground, 1, 4);
            this.tlpMain.Controls.Add(this.lblColorDisabled, 1, 5);
            this.tlpMain.Controls.Add(this.lblPieChartExcludeZeroStrategies, 1, 6);
            this.tlpMain.Controls.Add(this.chkPieChartExcludeZeroStrategies, 2, 6);
            this.tlpMain.Controls.Add(this.clrPieChartColorBackgroundTop, 2, 2);
            this.tlpMain.Controls.Add(this.clrPieChartColorBackgroundBottom, 2, 3);
            this.tlpMain.Controls.Add(this.clrPieChartColorForeground, 2, 4);
            this.tlpMain.Controls.Add(this.clrPieChartColorDisabled, 2, 5);
            this.tlpMain.Name = "tlpMain";
            // 
            // lblPieChartColors
            // 
            resources.ApplyResources(this.lblPieChartColors, "lblPieChartColors");
            this.lblPieChartColors.Name = "lblPieChartColors";
            // 
            // lblColorBackgroundTop
            // 
            resources.ApplyResources(this.lblColorBackgroundTop, "lblColorBackgroundTop");
            this.lblColorBackgroundTop.Name = "lblColorBackgroundTop";
            // 
            // lblColorBackgroundBottom
            // 
            resources.ApplyResources(this.lblColorBackgroundBottom, "lblColorBackgroundBottom");
            this.lblColorBackgroundBottom.Name = "lblColorBackgroundBottom";
            // 
            // lblColorForeground
            // 
            resources.ApplyResources(this.lblColorForeground, "lblColorForeground");
            this.lblColorForeground.Name = "lblColorForeground";
            // 
            // lblColorDisabled
            // 
            resources.ApplyResources(this.lblColorDisabled, "lblColorDisabled");
            this.lblColorDisabled.Name = "lblColorDisabled";
            // 
            // lblPieChartExcludeZeroStrategies
            // 
            resources.ApplyResources(this.lblPieChartExcludeZeroStrategies, "lblPieChartExcludeZeroStrategies");
            this.lblPieChartExcludeZeroStrategies.Name = "lblPieChartExcludeZeroStrategies";
            // 
            // chkPieChartExcludeZeroStrategies
            // 
            this.chkPieChartExcludeZeroStrategies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkPieChartExcludeZeroStrategies, "chkPieChartExcludeZeroStrategies");
            this.chkPieChartExcludeZeroStrategies.Name = "chkPieChartExcludeZeroStrategies";
            this.chkPieChartExcludeZeroStrategies.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrPieChartColorBackgroundTop
            // 
            this.clrPieChartColorBackgroundTop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clrPieChartColorBackgroundTop, "clrPieChartColorBackgroundTop");
            this.clrPieChartColorBackgroundTop.Image = ((System.Drawing.Image)(resources.GetObject("clrPieChartColorBackgroundTop.Image")));
            this.clrPieChartColorBackgroundTop.Name = "clrPieChartColorBackgroundTop";
            this.clrPieChartColorBackgroundTop.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrPieChartColorBackgroundTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrPieChartColorBackgroundBottom
            // 
            this.clrPieChartColorBackgroundBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clrPieChartColorBackgroundBottom, "clrPieChartColorBackgroundBottom");
            this.clrPieChartColorBackgroundBottom.Image = ((System.Drawing.Image)(resources.GetObject("clrPieChartColorBackgroundBottom.Image")));
            this.clrPieChartColorBackgroundBottom.Name = "clrPieChartColorBackgroundBottom";
            this.clrPieChartColorBackgroundBottom.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrPieChartColorBackgroundBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrPieChartColorForeground
            // 
            this.clrPieChartColorForeground.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clrPieChartColorForeground, "clrPieChartColorForeground");
            this.clrPieChartColorForeground.Image = ((System.Drawing.Image)(resources.GetObject("clrPieChartColorForeground.Image")));
            this.clrPieChartColorForeground.Name = "clrPieChartColorForeground";
            this.clrPieChartColorForeground.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrPieChartColorForeground.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // clrPieChartColorDisabled
            // 
            this.clrPieChartColorDisabled.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.clrPieChartColorDisabled, "clrPieChartColorDisabled");
            this.clrPieChartColorDisabled.Image = ((System.Drawing.Image)(resources.GetObject("clrPieChartColorDisabled.Image")));
            this.clrPieChartColorDisabled.Name = "clrPieChartColorDisabled";
            this.clrPieChartColorDisabled.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.clrPieChartColorDisabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // pcsPieChartSettings
            // 
            this.pcsPieChartSettings.CanvasColor = System.Drawing.Color.Empty;
            this.pcsPieChartSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pcsPieChartSettings.Controls.Add(this.tlpMain);
            this.pcsPieChartSettings.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pcsPieChartSettings, "pcsPieChartSettings");
            this.pcsPieChartSettings.Name = "pcsPieChartSettings";
            this.pcsPieChartSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pcsPieChartSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pcsPieChartSettings.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pcsPieChartSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pcsPieChartSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pcsPieChartSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pcsPieChartSettings.Style.GradientAngle = 90;
            // 
            // ctlCommitmentPieChartSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcsPieChartSettings);
            this.Name = "ctlCommitmentPieChartSettings";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pcsPieChartSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
