/*
 * Lists the bases for hedge frequency: contracts, time, fixed, percent or threshold.
 */
namespace galdaLio
{
    public enum HedgeFrequency
    {
        HEDGE_FREQ_CONTRACTS = 0,
        HEDGE_FREQ_TIME,
        HEDGE_FREQ_FIXED,
        HEDGE_FREQ_PERCENT,
        HEDGE_FREQ_THRESHOLD
    }
}
