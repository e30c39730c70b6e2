namespace PortfolioCharts
{
    // The save PortfolioDashboard calls on its cash-flow page (this shell
    // holds no controls, so nothing to save), which no file holds.
    internal sealed partial class CashFlowSettingsControl
    {
        public void SaveSettings()
        {
        }
    }
}
