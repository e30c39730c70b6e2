/*
 * Picks normal or fast calculation for a strategy.
 */
namespace galdaLio
{
    public enum StrategyCalculationMode
    {
        CALCULATE_NORMAL = 0,
        CALCULATE_FAST
    }
}
