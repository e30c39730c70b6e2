namespace PortfolioCharts
{
    // The series' label colour ChartPanel.ImageExport sets (the greeks' foreground,
    // before each point's own) and the task factory SeriesPartControl starts its recalculation on, which no file holds.
    internal static partial class StringHelpers
    {
        internal static void SetLabelForeColor<T0>(T0 properties, System.Drawing.Color color, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => properties.LabelForeColor = color;

        internal static System.Threading.Tasks.TaskFactory GetTaskFactory(int key1, int key2) => System.Threading.Tasks.Task.Factory;
    }
}
