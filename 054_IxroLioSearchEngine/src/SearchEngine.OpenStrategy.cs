// Written (not built from the source): OpenStrategy's own body stands in SearchEngine.Admin.cs, which is left out
// (it calls StrategySettingsBase, StrategyContext.SetCalculationMode and other members no file holds). Until that file
// comes in, this gives the least its caller (055 CtlSearchResultsList.CreateStrategy, on a double-click) needs: it opens
// nothing and returns null. It goes when SearchEngine.Admin.cs comes in.
using galdaLio.Strategies;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine
    {
        public static StrategyContext OpenStrategy(SearchResultStrategyInfo res, bool pendingOrders, bool withUI)
        {
            return null;
        }
    }
}
