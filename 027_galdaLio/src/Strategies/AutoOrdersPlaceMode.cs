namespace galdaLio.Strategies
{
    /// <summary>
    /// Values are ordered from least to most automatic; new members belong at the end to keep
    /// stored values stable.
    /// </summary>
    public enum AutoOrdersPlaceMode
    {
        AUTO_PLACE_SUGGEST,
        AUTO_PLACE_PAPERTRADING,
        AUTO_PLACE_REALMARKET_MANUAL,
        AUTO_PLACE_REALMARKET_AUTOMATIC,
        AUTO_PLACE_REALMARKET_AUTOMATIC_NO_CONFIRM,
        // Another version's modes that 050's HedgeSettingsControl lists and switches on and its settings subview sets.
        None,
        OFF,
        OpenAll,
        CloseOpenedAndOpenHedging,
        ReverseOpenedAndOpenHeding,
        // the modes 047's comparison sets on its strategies' hedging (ctlComparison.StrategyLoading/.StrategyFiles)
        Manual,
        Simulated,
    }
}
