namespace PortfolioCharts
{
    // The grid element's tag StrategyPartControl.CellToolTips reads off a column and a
    // row with char/int keys, which no file holds (the one in BloombergImportApplier.Wrappers takes a workflow diagram element).
    internal sealed partial class BloombergImportApplier
    {
        internal static object GetElementTag<T0>(T0 element, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.Tag;
    }
}
