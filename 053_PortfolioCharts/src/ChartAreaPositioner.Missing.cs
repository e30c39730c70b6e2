namespace PortfolioCharts
{
    // The obfuscated helper class PortfolioAnalysisControl.Surface calls as
    // ChartAreaPositioner, which no file holds: the surface's palette it clears before filling (partial: PortfolioGridControl2
    // calls other members on it).
    internal static partial class ChartAreaPositioner
    {
        internal static Nevron.Chart.NPalette GetPalette<T0>(T0 surface, char key1, int key2) where T0 : Nevron.Chart.NSurfaceSeriesBase => surface.Palette;
    }
}
