namespace galdaLio.Strategies
{
    /// <summary>
    /// Members are numbered from zero; keep the order when persisting the chosen frequency.
    /// </summary>
    public enum HedgeFrequency
    {
        HEDGE_FREQ_CONTRACTS,
        HEDGE_FREQ_TIME,
        HEDGE_FREQ_FIXED,
        HEDGE_FREQ_PERCENT,
        HEDGE_FREQ_THRESHOLD,
        // Another version's frequencies that 050's hedging panels compare with and switch on.
        Minutes,
        MinPeriodicity,
        Periodic,
        Continuous,
        OnDate,
    }

    /// <summary>
    /// The LOG_DELTA members pair with the plain ones: normal and threshold, each with and without
    /// the log-delta variant.
    /// </summary>
    public enum HedgeMode
    {
        HEDGE_NORMAL,
        HEDGE_THRESHOLD,
        HEDGE_NORMAL_LOG_DELTA,
        HEDGE_THRESHOLD_LOG_DELTA,
        // Another version's modes that 050's hedging panels list and compare with.
        None,
        FairRate,
        Automatic,
        SemiAutomatic,
    }

    public enum HedgeOrderDirection
    {
        HEDGE_ORDER_DIRECTION_BOTH,
        HEDGE_ORDER_DIRECTION_ONLY_LONG,
        HEDGE_ORDER_DIRECTION_ONLY_SHORT,
        // Another version's member that 050's HedgeSettingsControl puts in a menu item's Tag.
        MaxDrawdown,
    }

    public enum HedgePriority
    {
        HEDGE_PRIORITY_PRIMARY,
        HEDGE_PRIORITY_FINE_TUNE,
        // Another version's members that 050's HedgeSettingsControl puts in menu items' Tags.
        Default,
        OverrideOrders,
    }
}
