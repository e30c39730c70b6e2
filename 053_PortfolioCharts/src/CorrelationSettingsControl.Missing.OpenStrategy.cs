namespace PortfolioCharts
{
    // The open-strategy event GridPartControl.StrategyFiles raises for a selected
    // strategy's file, which no file holds; reading: as the twin PortfolioGridControl.FireOpenStrategy and its OpenStrategy
    // do through GlobalEvents.
    internal sealed partial class CorrelationSettingsControl
    {
        internal static void RaiseOpenStrategy<T0, T1>(T0 sender, T1 fileName, bool askForDuplicates, int key1, int key2) where T1 : class => IxroLio.UI.GlobalEvents.FireOnOpenStrategy(sender, fileName as string, askForDuplicates);
    }
}
