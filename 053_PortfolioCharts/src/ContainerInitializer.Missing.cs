namespace PortfolioCharts
{
    // The history page's fifth general colour (the disabled colour, in the
    // settings' order) PortfolioSettingsControl3's designer loads, which no file holds; the keys are not read.
    internal partial class ContainerInitializer
    {
        internal static System.Drawing.Color GetSettingsColor(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings, int key1, int key2) => settings.DisabledColor;
    }
}
