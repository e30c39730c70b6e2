using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The axis ChartPartControl4's designer styles as its third (AxisY2, as its
    // twin ChartPartControl.fixed sets it), which no file holds; the keys are obfuscation.
    internal sealed partial class AxisAccess
    {
        internal static Axis GetThirdAxis(ChartArea area, int key1, int key2) => area.AxisY2;
    }
}
