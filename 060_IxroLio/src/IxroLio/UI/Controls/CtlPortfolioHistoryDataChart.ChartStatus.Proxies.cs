using galdaLio.Strategies;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart
    {
        public partial class ChartStatus
        {
            internal static StrategyRedrawMode GetRedrawMode(StrategyContext strategy, int key1, int key2)
            {
                return strategy.RedrawMode;
            }
        }
    }
}
