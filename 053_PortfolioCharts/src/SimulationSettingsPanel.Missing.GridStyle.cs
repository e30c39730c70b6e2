// The grid-style setter SimulationAnalysisView's designer calls on SimulationSettingsPanel, which no file holds.
namespace PortfolioCharts
{
    internal sealed partial class SimulationSettingsPanel
    {
        internal static void SetExtendInChartArea<T0>(T0 style, bool extend, int key1, int key2) where T0 : Nevron.Chart.NScaleGridStyle => style.ExtendInChartArea = extend;
    }
}
