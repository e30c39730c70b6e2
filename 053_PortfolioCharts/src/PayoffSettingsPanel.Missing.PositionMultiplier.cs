namespace PortfolioCharts
{
    // The position multiplier PortfolioChartControl3.2 scales the moneyness by (as the other importers' ViewState
    // reads it); no file holds it.
    internal sealed partial class PayoffSettingsPanel
    {
        internal static double GetPositionMultiplier<T0>(T0 security, char key1, char key2) where T0 : galdaLio.Security => security.PositionMultiplier;
    }
}
