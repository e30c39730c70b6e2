namespace PortfolioCharts
{
    // The hedge history settings' disabled colour HedgeHistoryPanel.Settings
    // takes as its accent, which no file holds.
    internal sealed partial class ItemPickerForm
    {
        internal static System.Drawing.Color GetDisabledColor(galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings settings, char key1, int key2) => settings.DisabledColor;
    }
}
