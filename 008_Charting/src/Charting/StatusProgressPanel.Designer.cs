using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Charting
{
    internal sealed class StatusProgressPanel : UserControl
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayout;
        internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;
        private Label statusLabel;
        private PanelEx headerPanel;

        public StatusProgressPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StatusProgressPanel));
            tableLayout = new beeUI.beeTableLayoutPanel();
            statusLabel = new Label();
            ProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            headerPanel = new PanelEx();
            tableLayout.SuspendLayout();
            headerPanel.SuspendLayout();
            SuspendLayout();
            //
            // tableLayout
            //
            tableLayout.BackColor = Color.Transparent;
            resources.ApplyResources(tableLayout, beeChart.Resources.chartBacktest.Decode(839122551, 3L, 1));
            tableLayout.Controls.Add(statusLabel, 1, 1);
            tableLayout.Controls.Add(ProgressBar, 1, 2);
            tableLayout.Name = beeChart.Resources.chartBacktest.Decode(839122550, 8L, 0);
            //
            // statusLabel
            //
            resources.ApplyResources(statusLabel, beeChart.Resources.chartBacktest.Decode(839122489, 14L, 4));
            statusLabel.Name = beeChart.Resources.chartBacktest.Decode(839122488, 6L, 5);
            //
            // ProgressBar
            //
            ProgressBar.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(ProgressBar, beeChart.Resources.chartBacktest.Decode(839122488, 2L, 1));
            ProgressBar.Name = beeChart.Resources.chartBacktest.Decode(839122494, 11L, 7);
            ProgressBar.Style = eDotNetBarStyle.StyleManagerControlled;
            ProgressBar.Value = 50;
            //
            // headerPanel
            //
            headerPanel.CanvasColor = SystemColors.Control;
            headerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            headerPanel.Controls.Add(tableLayout);
            headerPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(headerPanel, OptimizationEstimateControl.GetLookupString(636421141, 1, 12, null));
            headerPanel.Name = OptimizationEstimateControl.GetLookupString(636421139, 7, 0, null);
            headerPanel.Style.Alignment = StringAlignment.Center;
            headerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            headerPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            headerPanel.Style.Border = eBorderType.SingleLine;
            headerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            headerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            headerPanel.Style.GradientAngle = 90;
            //
            // StatusProgressPanel
            //
            resources.ApplyResources(this, beeChart.Resources.chartBacktest.Decode(839122670, 3L, 0));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(headerPanel);
            Name = SelectChartGroupForm.DecodeString(1757357015, typeof(beeChart.ctlChart2.ViewState), 4, null);
            tableLayout.ResumeLayout(false);
            tableLayout.PerformLayout();
            headerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
