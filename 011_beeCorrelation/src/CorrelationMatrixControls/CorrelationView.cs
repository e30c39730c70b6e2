using System.Windows.Forms.DataVisualization.Charting;

namespace CorrelationMatrixControls
{
    internal static class CorrelationView
    {
        /// <summary>
        /// Prepares the chart built by InitializeComponent: its automatic values are recomputed.
        /// </summary>
        internal static void InitChart(Chart chart, int keyA, int keyB)
        {
            chart.ResetAutoValues();
        }
    }
}
