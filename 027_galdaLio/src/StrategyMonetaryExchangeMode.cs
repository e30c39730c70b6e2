/*
 * Picks the strategy's exchange-rate source: none, underlying, fixed or symbol.
 */
namespace galdaLio
{
    public enum StrategyMonetaryExchangeMode
    {
        NONE,
        UNDERLYING,
        FIXED,
        SYMBOL
    }
}
