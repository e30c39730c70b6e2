/*
 * Selects normal or threshold hedging, each with an optional log-delta variant.
 */
namespace galdaLio
{
    public enum HedgeMode
    {
        HEDGE_NORMAL = 0,
        HEDGE_THRESHOLD = 1,
        HEDGE_NORMAL_LOG_DELTA = 2,
        HEDGE_THRESHOLD_LOG_DELTA = 3,
    }
}
