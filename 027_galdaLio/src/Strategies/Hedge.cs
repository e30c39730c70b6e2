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
        HEDGE_FREQ_THRESHOLD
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
        HEDGE_THRESHOLD_LOG_DELTA
    }

    public enum HedgeOrderDirection
    {
        HEDGE_ORDER_DIRECTION_BOTH,
        HEDGE_ORDER_DIRECTION_ONLY_LONG,
        HEDGE_ORDER_DIRECTION_ONLY_SHORT
    }

    public enum HedgePriority
    {
        HEDGE_PRIORITY_PRIMARY,
        HEDGE_PRIORITY_FINE_TUNE
    }
}
