using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Hedging.Controls
{
    // The designer of this control is in no file of the tree; this is its plainest form (the declared controls
    // created and added, Dock/Name only), with the chart parts the constructor and the redraws index (one chart area
    // with a strip line on its secondary Y axis, two titles, one series).
    partial class SecurityChartControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.panel = new System.Windows.Forms.Panel();
            this.chartAnalysis = new Chart();
            this.master = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            this.label = new System.Windows.Forms.Label();
            this.totalLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ChartArea chartArea1 = new ChartArea();
            chartArea1.AxisY2.StripLines.Add(new StripLine());
            this.chartAnalysis.ChartAreas.Add(chartArea1);
            this.chartAnalysis.Titles.Add(new Title());
            this.chartAnalysis.Titles.Add(new Title());
            this.chartAnalysis.Series.Add(new Series());
            this.chartAnalysis.Dock = DockStyle.Fill;
            this.chartAnalysis.Name = "chartAnalysis";
            this.panel.Controls.Add(this.chartAnalysis);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Name = "panel";
            this.label.Name = "label";
            this.totalLabel.Name = "totalLabel";
            this.master.Dock = DockStyle.Fill;
            this.master.Name = "master";
            this.tableLayout.Controls.Add(this.label);
            this.tableLayout.Controls.Add(this.totalLabel);
            this.tableLayout.Controls.Add(this.master);
            this.tableLayout.Dock = DockStyle.Fill;
            this.tableLayout.Name = "tableLayout";
            this.panelEx.Controls.Add(this.tableLayout);
            this.panelEx.Dock = DockStyle.Bottom;
            this.panelEx.Name = "panelEx";
            this.Controls.Add(this.panel);
            this.Controls.Add(this.panelEx);
            this.Name = "SecurityChartControl";
        }
    }
}
