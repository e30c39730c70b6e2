using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Resources
{
    // The security's last price (the simulation's last price), the control's tag, the axis label auto-fit (set
    // where the twin PortfolioChartControl's designer sets IsLabelAutoFit) and the series type PortfolioChartControl3.2
    // calls; no file holds them.
    internal sealed partial class Import
    {
        internal static double GetAnalysisPoint<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.Last;

        internal static object GetTag<T0>(T0 control, char key1, int key2) where T0 : Control => control.Tag;

        internal static void SetAxisMarginVisible<T0>(T0 axis, bool value, int key1, int key2) where T0 : Axis => axis.IsLabelAutoFit = value;

        internal static void SetChartType<T0>(T0 series, SeriesChartType type, int key1, char key2) where T0 : Series => series.ChartType = type;
    }
}
