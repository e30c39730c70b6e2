namespace PortfolioCharts
{
    // The text length StrategyPartControl.CellToolTips tests, the cell tooltip it
    // cancels and the folder ctlReportsPortfolios takes of the assembly's location, which no file holds.
    internal sealed partial class StrategyGridForm
    {
        internal static int GetTextLength<T0>(T0 text, char key1, char key2) where T0 : class => (text as System.Text.StringBuilder).Length;
        internal static void SetCancelToolTip<T0>(T0 e, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGetCellToolTipEventArgs => e.Cancel = value;
        internal static string GetParentDirectory<T0>(T0 path, int key1, char key2) where T0 : class => System.IO.Path.GetDirectoryName(path as string);
    }
}
