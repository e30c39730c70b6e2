namespace PortfolioCharts
{
    // The wrappers BreakDownSettingsPanel, ChartDashboardPart.Nested and
    // ctlPortfolio.FormsControl call on ChartTextHelper and no file holds. The breakdown panel's pickers 2 and 5 (keys XORed 8
    // and 6) read as its rows run: the two background colours before the foreground (picker 3), and the underlyings' income
    // before the options' income (row 6), as its named rows pair underlyings and options - a reading. The future's
    // underlying; an invalid comparison answers the value it is given.
    internal static partial class ChartTextHelper
    {
        internal static System.Drawing.Color ႤႳ(galdaLio.Portfolio.PortfolioViewBreakDownSettings settings, int key1, int key2) => (key1 ^ key2) == 8 ? settings.BackgroundBottomColor : settings.UnderlyingsIncomeColor;

        internal static galdaLio.Underlyings.Underlying GetUnderlying(galdaLio.Underlyings.UnderlyingFuture future) => future.Underlying;

        internal static void HandleInvalidCompare<T0>(T0 e, int result, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCompareElementsEventArgs => e.Result = result;
    }
}
