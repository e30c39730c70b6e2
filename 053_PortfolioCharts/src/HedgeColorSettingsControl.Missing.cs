namespace PortfolioCharts
{
    // The grid flag PortfolioAnalysisControl.AxisScale and PayoffAnalysisControl.5.2
    // clear on a scale's major grid (their twin PayoffAnalysisControl.6.3 calls it SetExtendInChartArea), which no file holds;
    // the Nevron stand-in's NScaleGridStyle holds no such flag, so there is nothing to set.
    internal sealed partial class HedgeColorSettingsControl
    {
        internal static void ApplyGridStyle<T0>(T0 grid, bool value, int key1, int key2) where T0 : Nevron.Chart.NScaleGridStyle
        {
        }
    }
}
