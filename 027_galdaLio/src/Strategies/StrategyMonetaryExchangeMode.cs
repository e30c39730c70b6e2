/*
 * There are four exchange modes, numbered 0–3, and NONE, at 0, is the default.
 */
namespace galdaLio.Strategies
{
    public enum StrategyMonetaryExchangeMode
    {
        NONE,
        UNDERLYING,
        FIXED,
        SYMBOL
    }
}
