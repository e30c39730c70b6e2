namespace PortfolioCharts
{
    // The axis title colour ChartPartControl.Styling sets (as the twin
    // PortfolioSettingsPanel2.SetAxisTitleColor) and the type OptionsDialog's designer hands a decoder as key (it carries
    // nothing), which no file holds.
    internal sealed partial class PortfolioChartControl3
    {
        internal static void SetAxisTitleColor(System.Windows.Forms.DataVisualization.Charting.Axis axis, System.Drawing.Color color, int key1, int key2) => axis.TitleForeColor = color;

        internal sealed class ThirdStrategyAccumulator { }
    }
}
