namespace PortfolioCharts
{
    // The exposure settings' foreground colour PortfolioCharts.bd colours the
    // exposure chart's legend, title and axes with (the built GetForegroundColor takes the margins histogram's settings only),
    // which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class OptionLegModel
    {
        internal static System.Drawing.Color GetForegroundColor(galdaLio.Portfolio.PortfolioViewExposureSettings settings, char key, short check) => settings.ForegroundColor;
    }
}
