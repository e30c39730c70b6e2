namespace PortfolioCharts
{
    // The open-strategy event PortfolioGridControl2.StrategyOpening fires for a
    // file, which no file holds; as its OpenStrategy does through GlobalEvents.
    internal sealed partial class PortfolioGridControl
    {
        internal static void FireOpenStrategy<T0, T1>(T1 sender, T0 fileName, bool askForDuplicates, int key1, int key2) where T0 : class => IxroLio.UI.GlobalEvents.FireOnOpenStrategy(sender, fileName as string, askForDuplicates);
    }
}
