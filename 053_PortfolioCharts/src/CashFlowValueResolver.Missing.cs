namespace PortfolioCharts
{
    // The tab control's name PortfolioTabView's designer sets (in the
    // designer's property order, between ForeColor and ReorderTabsEnabled), which no file holds.
    internal partial class CashFlowValueResolver
    {
        internal static void SetName<T0, T1>(T1 control, T0 name, char key1, char key2) where T0 : class where T1 : System.Windows.Forms.Control => control.Name = name as string;
    }
}
