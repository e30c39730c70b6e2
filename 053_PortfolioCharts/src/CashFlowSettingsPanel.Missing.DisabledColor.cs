namespace PortfolioCharts
{
    // The legs view's colour PortfolioChartControl reads; no file holds it.
    internal sealed partial class CashFlowSettingsPanel
    {
        internal static System.Drawing.Color GetDisabledColor(galdaLio.Portfolio.PortfolioViewLegs settings, int key1, char key2) => settings.DisabledColor;
    }
}
