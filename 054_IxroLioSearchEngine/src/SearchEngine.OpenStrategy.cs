// OpenStrategy as the left-out SearchEngine.Admin.cs has it (that file stays out: its admin report calls members no file
// holds), on the loader the built 027 has: the result's saved strategy is read from its file (StrategyContext.LoadFromFile,
// where the left-out file names StrategySettingsBase.Load), resumed, its underlying's data downloaded,
// named after the result, its trades made pending when asked, and handed to the open-strategy event when a window is to
// show it. The left-out file's SetCalculationMode(EveryTrade) and ProfitLossMode = AtDaysToExpiry name enum values that
// neither built enum holds, and its Settings.IsModified no built StrategySettings holds, so the loaded strategy keeps
// the modes it was saved with.
using galdaLio.Strategies;
using IxroLio.UI;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine
    {
        public static StrategyContext OpenStrategy(SearchResultStrategyInfo res, bool pendingOrders, bool withUI)
        {
            if (res == null || string.IsNullOrEmpty(res.FileName))
                return null;

            StrategyContext strategy = StrategyContext.LoadFromFile(res.FileName);
            if (strategy == null)
                return null;

            strategy.Suspended = false;
            strategy.StartDownloadUnderlyingData();
            strategy.Name = res.GetSuggestedName();

            if (pendingOrders)
                strategy.SetAllTradesAsPending();

            if (withUI)
                GlobalEvents.FireOnOpenStrategyObject(null, strategy);

            return strategy;
        }
    }
}
