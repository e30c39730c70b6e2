namespace StrategyHelpers
{
    internal sealed partial class StrategyPanel3
    {
        // The outcome the position import reports to its callback (StrategyPanel3.5/.9, IxroLio.Strategy.4); no file
        // declares it (its twin in StrategyPanel is StrategyPanel.ImportStage), its members are the ones those calls name.
        internal enum ImportOutcome
        {
            Completed,
            Cancelled,
            Failed,
            NoUnderlyings,
            NoSecuritySelected,
            NoOptionsChain,
            NoDataFeed
        }
    }
}
