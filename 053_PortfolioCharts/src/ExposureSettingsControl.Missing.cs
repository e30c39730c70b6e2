namespace PortfolioCharts
{
    // The grid column a column tag makes (GridAccessor) and the hedge
    // history's grid colour PortfolioColorSettingsPanel shows; no file holds them.
    internal sealed partial class ExposureSettingsControl
    {
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn(beeUI.GenericColumnTag tag, int key1, char key2) => tag.GetColum();

        internal static System.Drawing.Color GetGridColor<T0>(T0 settings, char key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings => settings.GridColor;
    }
}
