using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    // The chart report's designer (InitializeComponent, called ႨႠ by the
    // constructor), in its plainest working form: the chart (through SetChart, so its handlers are hooked)
    // with the one chart area and legend the drawing code reads (ChartAreas[0], Legends[0]), docked to fill
    // as in the GANTT report's plain designer, and the three buttons. No texts, sizes or layout.
    public partial class BackTestReport_ChartDotNet
    {
        private void ႨႠ()
        {
            SetChart(new MyChart());
            GetChart().ChartAreas.Add(new ChartArea());
            GetChart().Legends.Add(new Legend());
            GetChart().Dock = DockStyle.Fill;
            SetButton(new Button());
            SetButtonX1(new ButtonX());
            SetButtonX2(new ButtonX());
            Controls.Add(GetButton());
            Controls.Add(GetButtonX1());
            Controls.Add(GetButtonX2());
            Controls.Add(GetChart());
        }
    }
}
