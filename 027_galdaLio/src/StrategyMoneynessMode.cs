/*
 * Picks the reference for strategy moneyness: underlying with or without dividends, future, or
 * put-call parity.
 */
namespace galdaLio
{
    public enum StrategyMoneynessMode
    {
        UNDERLYING_WITH_DIVIDENDS = 0,
        UNDERLYING_NO_DIVIDENDS,
        FUTURE,
        PUT_CALL_PARITY
    }
}
