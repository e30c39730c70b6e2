/*
 * Sets where strategy session times come from: always on, SYMBOL_MANAGER or custom.
 */
namespace galdaLio
{
    public enum StrategyMarketSessionTimesMode
    {
        ALWAYS_ON,
        SYMBOL_MANAGER,
        CUSTOM
    }
}
