namespace PortfolioCharts
{
    // The range's centre AnalysisChartControl.AnalysisPoints takes as a dimension's value
    // and copies to a scaled range's centre, and the column edit switch it sets, which no file holds.
    internal sealed partial class PortfolioPartControl
    {
        internal static double ResolveRangeValue<T0>(T0 range, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.DefaultValue;

        internal static void SetColumnAllowEdit<T0>(T0 column, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn => column.AllowEdit = value;
    }
}
