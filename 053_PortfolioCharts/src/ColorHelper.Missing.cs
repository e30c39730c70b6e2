namespace PortfolioCharts
{
    // The template's bottom background colour PayoffColorPanel shows in the
    // picker its save step writes back to it (ExposureSettingsView.SetBackgroundColorBottom); no file holds it.
    internal static partial class ColorHelper
    {
        internal static System.Drawing.Color GetTemplateColor<T0>(T0 template, char key1, char key2) where T0 : galdaLio.Strategies.PayoffChartTemplate => template.BackgroundColorBottom;
    }
}
