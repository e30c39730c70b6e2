using System.Drawing;
using galdaLio;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Resources
{
    // The security multiplier CashFlowChartPanel.HistogramRun and ComputeContext
    // multiply by, ChartPointRangeForm.AxisLimits's minimum, GridPartControl.ControlBuilding's column header height and GreeksSettingsControl's
    // secondary marker colour (the picker it saves back with SetBackgroundBottomColor), which no file holds.
    internal sealed partial class Import
    {
        internal static double GetFactor<T0>(T0 security, int key1, int key2) where T0 : Security => security.Multiplier;
        internal static double GetMultiplier<T0>(T0 security, int key1, int key2) where T0 : Security => security.Multiplier;
        internal static double MinValue(double first, double second, int key1, char key2) => System.Math.Min(first, second);
        internal static void SetRowHeight<T0>(T0 header, int height, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnHeader => header.RowHeight = height;
        internal static Color GetSecondaryMarkerColor(PortfolioViewGreeksSettings settings, int key1, char key2) => settings.BackgroundBottomColor;
    }
}
