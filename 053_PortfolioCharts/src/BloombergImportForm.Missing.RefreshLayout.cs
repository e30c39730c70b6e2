namespace PortfolioCharts
{
    // The rates service path and the layout refresh BloombergImportForm.RatesLoading calls; the path is the one the form's other version (BloombergImportForm.cs, SendRates) posts the rates to.
    internal sealed partial class BloombergImportForm
    {
        private const string SHORT_RELATIVE_URL = "/hedge/v4/takion";

        private void RefreshLayout()
        {
            PerformLayout();
        }
    }
}
