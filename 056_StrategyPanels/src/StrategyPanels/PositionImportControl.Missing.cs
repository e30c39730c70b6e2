namespace StrategyPanels
{
    internal sealed partial class PositionImportControl
    {
        // The outcome the position import reports to its callback (PositionImportControl.4/.5/.8/.10); no file declares it
        // (its twin in StrategyPanel is StrategyPanel.ImportStage), its members are the ones those calls name.
        internal enum ImportAction
        {
            None,
            Completed,
            Cancelled,
            Failed,
            NoUnderlyings,
            StrategyNotEmpty,
            UnderlyingMissing,
            SymbolNotSupported
        }
    }
}
