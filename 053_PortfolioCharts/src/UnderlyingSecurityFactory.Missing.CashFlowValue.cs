namespace PortfolioCharts
{
    // The cash-flow settings' income transparency ctlViewCashFlowHistogram
    // gives the income series (the one of the six series transparencies it does not read directly), which no file holds.
    internal abstract partial class UnderlyingSecurityFactory
    {
        internal static int GetCashFlowValue<T0>(T0 settings, char key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewCashFlowSettings => settings.IncomeTransparency;
    }
}
