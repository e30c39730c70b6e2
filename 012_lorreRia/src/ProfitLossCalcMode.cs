/*
 * Lists the profit/loss calculation modes a row can be set to.
 */
namespace lorreRia
{
    public enum ProfitLossCalcMode
    {
        PL_Optimistic, PL_AskBid, PL_Worst,
        PL_Laststatus, PL_LaststatusUtil, PL_LaststatusFrom,
    }
}
