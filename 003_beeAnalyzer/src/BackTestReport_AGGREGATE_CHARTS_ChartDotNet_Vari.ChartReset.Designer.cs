using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
    {
        public void ResetChart()
        {
            PrepareChartReset();
            Chart_LEG.Series.Clear();
            Chart_LEG.ChartAreas.Clear();
            ChartArea chartArea = new ChartArea();
            chartArea.Area3DStyle.Enable3D = true;
            chartArea.Area3DStyle.LightStyle = LightStyle.Realistic;
            chartArea.BackColor = Color.FromArgb(131, 131, 131);
            chartArea.BackImageAlignment = ChartImageAlignmentStyle.BottomLeft;
            chartArea.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea.Name = "";
            Chart_LEG.ChartAreas.Add(chartArea);
            Series series = new Series();
            series.ChartArea = "";
            series.Legend = "";
            series.Name = "";
            Chart_LEG.Series.Add(series);
            if (Chart_LEG.Series.Count > 1)
            {
                int aggregateSeriesIndex = Chart_LEG.Series.Count - 1;
                do
                {
                    Chart_LEG.Series.RemoveAt(aggregateSeriesIndex);
                    aggregateSeriesIndex--;
                }
                while (aggregateSeriesIndex >= 1);
            }
            if (Chart_LEG.Legends.Count > 0)
            {
                Chart_LEG.Legends[0].CustomItems.Clear();
            }
            Chart_LEG.Series[0].Points.Clear();
            Chart_LEG.Series[0].ResetIsValueShownAsLabel();
            if (Chart_LEG.Series.Count > 0)
            {
                Chart_LEG.Series[0].MarkerSize = 8;
            }
            Chart_LEG.ChartAreas[0].AxisX.StripLines.Clear();
            Chart_LEG.ChartAreas[0].AxisY.StripLines.Clear();
            Chart_LEG.ChartAreas[0].AxisY.Crossing = double.NaN;
            Chart_LEG.Titles.Clear();
        }

        private void OptimizationVariationsRulesForm_Load(object sender, EventArgs e)
        {
        }
    }
}
