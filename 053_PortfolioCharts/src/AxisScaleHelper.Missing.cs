namespace PortfolioCharts
{
    // The scale's ruler style PortfolioAnalysisControl.AxisScale styles
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal static partial class AxisScaleHelper
    {
        internal static Nevron.Chart.NRulerStyle WallOf<T0>(T0 configurator, int key1, int key2) where T0 : Nevron.Chart.NScaleConfigurator => configurator.RulerStyle;
    }
}
