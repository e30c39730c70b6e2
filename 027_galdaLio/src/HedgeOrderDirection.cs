/*
 * Limits hedge orders to both directions, long only or short only.
 */
namespace galdaLio
{
    public enum HedgeOrderDirection
    {
        HEDGE_ORDER_DIRECTION_BOTH,
        HEDGE_ORDER_DIRECTION_ONLY_LONG,
        HEDGE_ORDER_DIRECTION_ONLY_SHORT
    }
}
