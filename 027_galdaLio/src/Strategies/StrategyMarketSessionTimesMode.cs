/*
 * There are three session-times modes, numbered 0–2, and ALWAYS_ON is the default.
 */
namespace galdaLio.Strategies
{
    public enum StrategyMarketSessionTimesMode
    {
        ALWAYS_ON,
        SYMBOL_MANAGER,
        CUSTOM
    }
}
