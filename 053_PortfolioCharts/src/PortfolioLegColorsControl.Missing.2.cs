namespace PortfolioCharts
{
    // The history colour ColorSettingsControl loads into its ninth picker,
    // which no file holds: the commitment colour, as its name says.
    internal sealed partial class PortfolioLegColorsControl
    {
        internal static System.Drawing.Color GetCommitmentColor(galdaLio.Portfolio.PortfolioViewHistoryDataSettings settings, int key1, char key2) => settings.Commitment;
    }
}
