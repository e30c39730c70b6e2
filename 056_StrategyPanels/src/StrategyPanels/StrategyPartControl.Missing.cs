namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl
    {
        // The outcome the position import reports to its callback (StrategyPartControl.5/.9/.10/.ImportPositions); no file
        // declares it (its twin in StrategyPanel is StrategyPanel.ImportStage), its members are the ones those calls name.
        internal enum CompletionCallbackArgs
        {
            None,
            Cancelled,
            Failed,
            NoUnderlyings,
            UnderlyingNotSelected,
            MissingAccount,
            DataFeedUnavailable
        }
    }
}
