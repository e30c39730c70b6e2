namespace PortfolioCharts
{
    // The surface's values wrapper PayoffChartControl.ChartRefresh clears beside its X and
    // Z values (OptionLegModel.GetXValuesSeries, ItemPickerForm.GetZValues), which no file holds; the trailing keys are
    // obfuscation.
    internal sealed partial class PortfolioExposureSettingsControl
    {
        internal static Nevron.Chart.NDataSeriesDouble GetSurfaceValues<T0>(T0 surface, int key1, int key2) where T0 : Nevron.Chart.NTriangulatedSurfaceSeries
        {
            return surface.Values;
        }
    }
}
