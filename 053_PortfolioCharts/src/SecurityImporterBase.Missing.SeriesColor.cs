namespace PortfolioCharts
{
    // The invalid colour ctlCommitmentHistogram.Logic gives the colour
    // scale and tests its result against, which no file holds; reading: Color.Empty, as the twin key-only colour getters.
    internal abstract partial class SecurityImporterBase
    {
        internal static System.Drawing.Color GetSeriesColor(int key1, char key2) => System.Drawing.Color.Empty;
    }
}
