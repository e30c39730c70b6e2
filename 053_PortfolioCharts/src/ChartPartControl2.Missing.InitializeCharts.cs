// ChartPartControl2.InitializeCharts, the designer its constructor calls and no file holds: the plainest one creating what its pieces use: the chart (one area with the reference strip line, a legend,
// the six series the constructor picks by index) with the periodicity menu, the chart and exposure panels, the summary and
// detail tables with their labels, and the refresh timer, docked; no texts.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl2
    {
        private void InitializeCharts()
        {
            components = new Container();
            chart = new Chart();
            chartPanel = new Panel();
            expositionPanel = new Panel();
            summaryLayout = new beeTableLayoutPanel();
            detailLayout = new beeTableLayoutPanel();
            refreshTimer = new Timer(components);
            ((ISupportInitialize)chart).BeginInit();
            SuspendLayout();
            ChartArea area = new ChartArea();
            area.AxisX.StripLines.Add(new StripLine());
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend());
            for (int i = 0; i < 6; i++)
                chart.Series.Add(new Series());
            ContextMenuStrip menu = new ContextMenuStrip(components);
            ToolStripMenuItem[] items = {
                state.ZoomInMenuItem = new ToolStripMenuItem(), contextMenuItem = new ToolStripMenuItem(),
                state.ZoomOutMenuItem = new ToolStripMenuItem(), state.ResetZoomMenuItem = new ToolStripMenuItem(),
                state.ExportMenuItem = new ToolStripMenuItem(), state.PrintMenuItem = new ToolStripMenuItem(),
                state.SettingsMenuItem = new ToolStripMenuItem(), hideMenuItem = new ToolStripMenuItem(),
                menuDaily = new ToolStripMenuItem(), exportMenuItem = new ToolStripMenuItem() };
            menu.Items.AddRange(items);
            chart.ContextMenuStrip = menu;
            Label[] summary = {
                headerLabel1 = new Label(), headerLabel2 = new Label(), headerLabel3 = new Label(), headerLabel4 = new Label(),
                state.LowLabel = new Label(), averageLabel = new Label(), footerLabel = new Label(), countLabel = new Label() };
            Label[] detail = {
                detailLabelOne = new Label(), detailLabelTwo = new Label(), dateLabel = new Label(), detailLabelFour = new Label(),
                changeLabel = new Label(), detailLabel = new Label(), state.StatusLabel = new Label(), state.CursorLabel = new Label(),
                state.PriceLabel = new Label(), state.HighLabel = new Label(), state.VolumeLabel = new Label(), state.DateLabel = new Label() };
            summaryLayout.ColumnCount = summary.Length;
            foreach (Label label in summary)
                summaryLayout.Controls.Add(label);
            detailLayout.ColumnCount = detail.Length;
            foreach (Label label in detail)
                detailLayout.Controls.Add(label);
            chart.Dock = DockStyle.Fill;
            chartPanel.Dock = DockStyle.Fill;
            expositionPanel.Dock = DockStyle.Fill;
            summaryLayout.Dock = DockStyle.Top;
            detailLayout.Dock = DockStyle.Bottom;
            chartPanel.Controls.Add(chart);
            expositionPanel.Controls.Add(chartPanel);
            expositionPanel.Controls.Add(summaryLayout);
            expositionPanel.Controls.Add(detailLayout);
            Controls.Add(expositionPanel);
            ((ISupportInitialize)chart).EndInit();
            ResumeLayout(false);
        }
    }
}
