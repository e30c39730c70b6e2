namespace PortfolioCharts
{
    // The owner form GridPartControl.StrategyFiles raises the open-strategy event
    // with, which no file holds; as PortfolioSettingsControl4.FindParentForm.
    internal static partial class CollectionHelpers
    {
        internal static object FindForm<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control => control.FindForm();
    }
}
