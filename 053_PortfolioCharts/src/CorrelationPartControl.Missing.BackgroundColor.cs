using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The hedge history settings' second background colour HedgeHistoryPanel.Settings
    // gives the secondary panel and the chart's BackSecondaryColor (the first is BackgroundTopColor), which no file holds.
    internal sealed partial class CorrelationPartControl
    {
        internal static System.Drawing.Color GetBackgroundColor(PortfolioViewHedgeHistoryDataSettings settings, char key1, int key2) => settings.BackgroundBottomColor;
    }
}
