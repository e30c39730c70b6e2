namespace PortfolioCharts
{
    // The nested types PortfolioSettingsControl.Designer's decoder calls take as their keys (typeof),
    // which no file holds; they carry nothing.
    internal sealed partial class ControlDockHelper
    {
        internal sealed class DockEntry
        {
        }
    }
}
