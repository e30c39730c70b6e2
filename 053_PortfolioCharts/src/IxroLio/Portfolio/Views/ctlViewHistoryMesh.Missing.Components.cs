// CtlViewHistoryMesh's designer, which its constructor calls and no file holds:
// the plainest one creating what the other pieces use: the legend chart with its twelve series, the charts' table and the
// info panel, docked; no texts.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI.Controls;

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh
    {
        private void InitializeComponent()
        {
            components = new Container();
            historyChart = new Chart();
            chartHost.LayoutPanel = new beeUI.beeTableLayoutPanel();
            chartHost.InfoPanel = new CtlPortfolioHistoryDataInfoPanel();
            ((ISupportInitialize)historyChart).BeginInit();
            SuspendLayout();
            historyChart.ChartAreas.Add(new ChartArea());
            historyChart.Legends.Add(new Legend());
            for (int i = 0; i < 12; i++)
                historyChart.Series.Add(new Series());
            chartHost.LayoutPanel.Dock = DockStyle.Fill;
            historyChart.Dock = DockStyle.Bottom;
            chartHost.InfoPanel.Dock = DockStyle.Top;
            Controls.Add(chartHost.LayoutPanel);
            Controls.Add(historyChart);
            Controls.Add(chartHost.InfoPanel);
            ((ISupportInitialize)historyChart).EndInit();
            ResumeLayout(false);
        }
    }
}
