namespace PortfolioCharts
{
    // The nested type SimulationSettingsPanel's decoder calls take as a key (typeof),
    // which no file holds (it carries nothing), and the surface's Z values wrapper PayoffChartControl.ChartRefresh clears (as its twin
    // in 059's ctlOptionEvaluatorChart3D proxies; the trailing keys are obfuscation).
    internal sealed partial class ItemPickerForm
    {
        internal sealed class IdentitySelector
        {
        }

        internal static Nevron.Chart.NDataSeriesDouble GetZValues<T0>(T0 surface, int key1, int key2) where T0 : Nevron.Chart.NSurfaceSeriesBase
        {
            return surface.ZValues;
        }
    }
}
