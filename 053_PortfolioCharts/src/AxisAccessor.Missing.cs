namespace PortfolioCharts
{
    // The surface's palette sync PortfolioAnalysisControl sets before its
    // formatter (as PayoffAnalysisControl.13 does) and an axis minimum the histograms read (GreeksSettingsPanel.GetAxisValue
    // reads the maximum beside it), which no file holds.
    internal static partial class AxisAccessor
    {
        internal static void SetSurfaceOption(Nevron.Chart.NSurfaceSeriesBase surface, bool sync, int key1, char key2) => surface.SyncPaletteWithAxisScale = sync;

        internal static double GetMinimum<T0>(T0 axis, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis => axis.Minimum;
    }
}
