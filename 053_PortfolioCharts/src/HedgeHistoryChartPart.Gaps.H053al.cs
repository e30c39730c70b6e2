namespace PortfolioCharts
{
    // Written for ctlIxroLioPortfolio's closure (H053al): the control refresh the closure's forms and controls call, the
    // security's average load price PortfolioChartControl4 weighs and the hedge history's top background colour
    // PortfolioColorSettingsPanel shows in its background picker; no file holds them.
    internal sealed partial class HedgeHistoryChartPart
    {
        internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control => control.Refresh();

        internal static double GetAverageLoadPrice<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.AverageLoadPrice;

        internal static System.Drawing.Color GetHedgeBackgroundColor<T0>(T0 settings, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.BackgroundTopColor;
    }
}
