namespace PortfolioCharts
{
    // The portfolio's name ChartPartControl2.Redraw titles its chart with and
    // GridPartControl.Export starts the export file name from (both keys' xor 120), as the twins BackgroundHelpers.GetPortfolioName
    // and FormRenameStrategy.GetPortfolioName read it; no file holds it on this class.
    internal sealed partial class ColorSettingsControl
    {
        internal static string GetPortfolioName<T0>(T0 portfolio, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioData => portfolio.Name;
    }
}
