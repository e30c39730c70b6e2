// Not in the source: the value holder that SearchStrategyAdminParameters keeps its settings in (one field per property it reads and writes).
namespace IxroLio.Search.Engine
{
    public partial class SearchOptionDelta
    {
        internal sealed class ႨႳ
        {
            internal bool Ⴗ;          // GroupByUnderlying
            internal int Ⴍ;           // NumBestResults
            internal bool Ⴃ;          // CanExecuteManualOrders
            internal bool Ⴈ;          // AutoAddToPortfolio
            internal string Ⴄ;        // Notes
            internal DataFeed.ProfitLossPrice Ⴐ; // PLPrice
            internal string Ⴅ;        // ConditionScript
        }
    }
}
