using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer;

public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
{

    private void StrategyReport_ChartChart_MouseMove(object sender, MouseEventArgs e)
    {
        
        if (!blnFirstClick)
        {

            object result = Chart.HitTest(e.X, e.Y);
            if (!((result as HitTestResult)?.ChartElementType == ChartElementType.PlottingArea | (result as HitTestResult)?.ChartElementType == ChartElementType.Gridlines))
            {
                Chart.ChartAreas[0].CursorX.Position = double.MinValue;
                Chart.ChartAreas[0].CursorY.Position = double.MinValue;
                Chart.ChartAreas[0].CursorX.IsUserEnabled = false;
                Chart.ChartAreas[0].CursorY.IsUserEnabled = false;
                return;
            }
            Chart.ChartAreas[0].CursorX.IsUserEnabled = true; 
            Chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            Chart.ChartAreas[0].CursorX.SetCursorPixelPosition(e.Location, false);
            Chart.ChartAreas[0].CursorY.SetCursorPixelPosition(e.Location, false);
        }
    }
}
