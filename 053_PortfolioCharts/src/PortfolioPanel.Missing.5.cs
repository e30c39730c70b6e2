namespace PortfolioCharts
{
    // The colour wrapper PayoffChartControl's designer sets the chart panel's
    // back colour with, which no file holds (as its twin in 050's ctlSubviewSettingsOrders); the two trailing keys are
    // obfuscation (its callers pass red, green and blue, then the keys).
    internal sealed partial class PortfolioPanel
    {
        internal static System.Drawing.Color MakeArgbColor(int red, int green, int blue, int key1, char key2)
        {
            return System.Drawing.Color.FromArgb(red, green, blue);
        }
    }
}
