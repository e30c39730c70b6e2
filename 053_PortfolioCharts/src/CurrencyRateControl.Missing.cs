namespace PortfolioCharts
{
    // The import rule's pattern BloombergSecurityImporter.UnderlyingBuilding/.SecurityImport match the
    // category with (as the twin BloombergStrategyImporter2.GetRegex) and the event's panel StrategyPartControl.CellToolTips tests,
    // which no file holds; the keys are not read.
    internal sealed partial class CurrencyRateControl
    {
        internal static System.Text.RegularExpressions.Regex GetRegex<T0>(T0 import, int key1, char key2) where T0 : galdaLio.BloombergImport.DbBloombergImport => import.Regex;
        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridEventPanel<T0>(T0 e, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEventArgs => e.GridPanel;
    }
}
