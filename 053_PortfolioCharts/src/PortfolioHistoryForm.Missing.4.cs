using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Rendering;

namespace PortfolioCharts
{
    // The series switch its constructor turns off for two bar/line pairs
    // (the twin ChartPanel switches its unused series off by Enabled), and the control-box colours
    // PortfolioWorkspaceControl's constructor recolours, which no file holds.
    internal sealed partial class PortfolioHistoryForm
    {
        internal static void SetSeriesOption(Series series, bool enabled, char key1, int key2)
        {
            series.Enabled = enabled;
        }

        internal static SuperTabControlBoxStateColorTable GetControlBoxDefault<T0>(T0 colorTable, int key1, int key2) where T0 : SuperTabColorTable
        {
            return colorTable.ControlBoxDefault;
        }
    }
}
