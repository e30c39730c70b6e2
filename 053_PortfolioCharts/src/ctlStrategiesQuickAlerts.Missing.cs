
namespace IxroLio.Portfolio.Resources.Controls
{
    // The NaN test ChartPanel.ImageExport and EUR.USD.OTC.No_Die skip points by,
    // the dividend income SeriesPartControl.Recalculation sums, the input range SimulationAnalysisView's designer reads (the keys pick
    // Minimum or Maximum), ChartPartControl2.HedgeSettings's minor-grid colour (the top background, as the twin ChartPartControl.5.4 sets
    // minor grids) and GridPartControl.StrategyActions's message texts (resources not in the source: empty).
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static bool IsNaN(double value, int key1, int key2) => double.IsNaN(value);
        internal static double GetIncome<T0>(T0 dividend, char key1, int key2) where T0 : renlaVel.DividendEntry => dividend.DividendAmount;
        internal static double GetInputValue(galdaLio.OptionEvaluatorInput input, int key1, int key2) => (key1 ^ key2) == 14 ? input.Minimum : input.Maximum;
        internal static System.Drawing.Color GetBackgroundTopColor<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.BackgroundTopColor;
        internal static string IssuesTitle() => string.Empty;
        internal static string IssuesFormat() => string.Empty;
        internal static string RenamedFormat() => string.Empty;
        internal static string RenameTitle() => string.Empty;
        internal static string LoadFailedMessage() => string.Empty;
        internal static string SaveFailedMessage() => string.Empty;
    }
}
