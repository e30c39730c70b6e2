namespace IxroLio.Portfolio.Resources.Controls
{
    // The two value captions its trend and volatility sliders format
    // (a resource table that is not in the source, so each gives no text, as Resources.Simulations.Legend does).
    internal partial class Simulation
    {
        internal static string NumericHGrowHighest => string.Empty;
        internal static string carouselbutton => string.Empty;
    }
}
