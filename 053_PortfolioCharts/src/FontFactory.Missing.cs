namespace PortfolioCharts
{
    // The outer major tick style and the ruler's end cap PortfolioAnalysisControl.AxisScale styles
    // (its twin PayoffAnalysisControl.ScaleFont styles the same parts directly), which no file holds.
    internal static partial class FontFactory
    {
        internal static Nevron.Chart.NScaleTickStyle ScaleOf<T0>(T0 configurator, int key1, int key2) where T0 : Nevron.Chart.NScaleConfigurator => configurator.OuterMajorTickStyle;

        internal static Nevron.GraphicsCore.NCapStyle ScaleGridOf(Nevron.Chart.NRulerStyle ruler, int key1, int key2) => ruler.EndCapStyle;
    }
}
