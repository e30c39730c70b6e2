namespace IxroLio.Portfolio.Import
{
    // The underlying's bonds delta ratio PortfolioAnalysisControl.AnalysisRun and
    // SimulationAnalysisView.RunContext scale the range by (as PortfolioChartControl2.BondsDeltaRatio reads it), and the tick switch PortfolioAnalysisControl.AxisScale sets
    // (its twin PayoffAnalysisControl.ScaleFont sets the ticks visible directly), which no file holds.
    public partial class GallalorImportPhysical
    {
        internal static double PerOneBondPrice<T0>(T0 underlying, int key1 = 0, int key2 = 0) where T0 : galdaLio.Underlyings.Underlying => underlying.BondsDeltaRatioCalculated;

        internal static void ConfigureTickFlags(Nevron.Chart.NScaleTickStyle style, bool visible, int key1, int key2) => style.Visible = visible;
    }
}
