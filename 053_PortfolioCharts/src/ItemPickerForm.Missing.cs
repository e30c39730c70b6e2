namespace PortfolioCharts
{
    // The alert text StrategyPartControl.CellToolTips builds (as 025's and 083's AppendText) and the
    // strategy's copy of a row's security StrategyPartControl.ActiveStrategyBinder looks up (by its id, as StrategyContext.Initialization finds a loaded security), which no
    // file holds.
    internal sealed partial class ItemPickerForm
    {
        internal static void AppendText<T0, T1>(T1 builder, T0 text, int key1, int key2) where T0 : class where T1 : class => (builder as System.Text.StringBuilder).Append(text);

        internal static T0 FindSecurity<T0, T1>(T1 context, T0 security, int key1, int key2) where T0 : galdaLio.Security where T1 : galdaLio.Strategies.StrategyContext => context.FindSecurity(security.ID) as T0;
    }
}
