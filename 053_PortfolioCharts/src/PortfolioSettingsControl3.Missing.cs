namespace PortfolioCharts
{
    // The wrappers ChartPartControl.3.2 and HedgeColorSettingsControl call
    // on PortfolioSettingsControl3 and no file holds. The hedge-history pickers 2, 3 and 6 (keys XORed 47, 45, 46) are rows of
    // the five colours the named pickers leave (background top and bottom, foreground, grid, disabled), in the settings'
    // declaration order, as the colour panels' rows run (ColorSettingsControl's fifth is its disabled colour).
    internal sealed partial class PortfolioSettingsControl3
    {
        internal static void SetShowValueAsLabel<T0>(T0 point, bool value, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => point.IsValueShownAsLabel = value;

        internal static System.Drawing.Color GetHedgeColor(galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings settings, char key1, char key2)
        {
            switch (key1 ^ key2)
            {
                case 47: return settings.BackgroundBottomColor;
                case 45: return settings.ForegroundColor;
                default: return settings.DisabledColor;
            }
        }
    }

    // The hedge-history settings read with the keys the other way round.
    internal sealed partial class RenameOptions
    {
        internal static galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings GetHedgeHistorySettings<T0>(T0 target, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings => target.HedgeHistoryChart;
    }
}
