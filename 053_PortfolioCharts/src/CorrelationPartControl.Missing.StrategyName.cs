using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The strategy's name HedgeSummaryPanel.NestedTypes reads through this class, which holds no such wrapper; as its
    // twins (HedgeSettingsPanel2.GetStrategyName, 052's frmPayoffTemplateSettings.GetStrategyName).
    internal sealed partial class CorrelationPartControl
    {
        internal static string GetStrategyName<T0>(T0 strategy, int key1, char key2) where T0 : StrategyContext
        {
            return strategy.Name;
        }
    }
}
