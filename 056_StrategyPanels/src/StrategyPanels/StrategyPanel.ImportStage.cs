namespace StrategyPanels
{
    internal sealed partial class StrategyPanel
    {
        // The outcome the position import reports to its callback (StrategyPanel.PositionImport/.Layout/.ImportContext/.PanelState, ctlStrategy.FormHandlers); no file
        // declares it, its members are the ones those calls name.
        internal enum ImportStage
        {
            None,
            Completed,
            Cancelled,
            Failed,
            NoUnderlyings,
            NoInstrument,
            NoOptionChain,
            NoDataFeed
        }
    }
}
