/*
 * Ranks a hedge as the primary hedge or as a fine-tune step.
 */
namespace galdaLio
{
    public enum HedgePriority
    {
        HEDGE_PRIORITY_PRIMARY = 0,
        HEDGE_PRIORITY_FINE_TUNE = 1
    }
}
