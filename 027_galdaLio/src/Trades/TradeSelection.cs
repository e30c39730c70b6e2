using System.ComponentModel.DataAnnotations;

namespace galdaLio.Trades
{
    /// <summary>
    /// ALL is 0, so the default selection includes both trade kinds.
    /// </summary>
    public enum TradeSelection
    {
        ALL,
        PAPER_TRADING,
        REAL_MARKET,
        // 052 ctlSimplePayoff.MenuHandlers.cs (CSV export) passes it to GetPayoffAt; held by no file here.
        Selected
    }
}
