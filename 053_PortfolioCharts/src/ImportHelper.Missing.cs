using System.Drawing;

namespace PortfolioCharts
{
    // The strategy's figure PortfolioChartPart's margin pie sums (the margin baseline in
    // the asset's currency, as ChartPartControl.GetStrategyValue reads it) and the pie chart's secondary back colour (the twins
    // HedgeSettingsForm.GetDefaultColor and QuickAlertsPanel.GetColorOrDefault give the same gradient black) and the row of a grid cell
    // StrategyPartControl.CellToolTips's handlers check, which no file holds; ChartPartControl.Selectors's GetStrategyOffset is the same getter (its keys' xor
    // is ႤႨ's 59).
    internal sealed partial class ImportHelper
    {
        internal static double GetMarginBaseline_AssetCurrency<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.MarginBaseline_AssetCurrency;

        internal static double GetStrategyOffset<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => GetMarginBaseline_AssetCurrency(context, key1, key2);

        internal static Color GetBlack(int key1, char key2) => Color.Black;

        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetGridRow<T0>(T0 cell, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell => cell.GridRow;
    }
}
