/*
 * Filters trades to all, paper trading only or real market only.
 */
namespace galdaLio
{
    public enum TradeSelection
    {
        ALL = 0,
        PAPER_TRADING,
        REAL_MARKET
    }
}
