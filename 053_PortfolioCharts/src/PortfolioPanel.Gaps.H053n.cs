namespace PortfolioCharts
{
    // Written for the start's closure (H053n): the colour wrapper PayoffChartControl's designer sets the chart panel's
    // back colour with, which no file holds (as its twin in 050's ctlSubviewSettingsOrders); the trailing key is
    // obfuscation.
    internal sealed partial class PortfolioPanel
    {
        internal static System.Drawing.Color MakeArgbColor(int alpha, int red, int green, int blue, char key)
        {
            return System.Drawing.Color.FromArgb(alpha, red, green, blue);
        }
    }
}
