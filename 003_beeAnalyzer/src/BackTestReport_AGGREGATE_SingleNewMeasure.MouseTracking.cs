/*
 * Makes the crosshair cursors of the first chart area follow the mouse while it is over the
 * plotting area or gridlines, and hides and disables them over any other chart element.
 */
#pragma warning disable

namespace beeAnalyzer;

public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
{
    private void Chart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // While this flag is set, the handler returns early and leaves the cursors as they were.
        if (ႣႷ.Ⴃ)
        {
            return;
        }

        System.Windows.Forms.DataVisualization.Charting.HitTestResult hit = ReportChart.HitTest(e.X, e.Y);

        if (hit.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.PlottingArea || hit.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.Gridlines)
        {
            ReportChart.ChartAreas[0].CursorX.IsUserEnabled = true;
            ReportChart.ChartAreas[0].CursorY.IsUserEnabled = true;
            // Passing false keeps the cursor at the exact pixel rather than rounding it to an
            // interval boundary.
            ReportChart.ChartAreas[0].CursorX.SetCursorPixelPosition(e.Location, false);
            ReportChart.ChartAreas[0].CursorY.SetCursorPixelPosition(e.Location, false);
            return;
        }

        // double.MinValue puts the cursor outside the axis range, which hides it.
        ReportChart.ChartAreas[0].CursorX.Position = double.MinValue;
        ReportChart.ChartAreas[0].CursorY.Position = double.MinValue;
        ReportChart.ChartAreas[0].CursorX.IsUserEnabled = false;
        ReportChart.ChartAreas[0].CursorY.IsUserEnabled = false;
    }
}
