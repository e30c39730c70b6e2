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

            // The same proxy stands in the left-out piece CtlPortfolioHistoryDataChart.15.cs: drop this copy when
            // that piece comes in.
            internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<TControl>(TControl control, char key, short salt) where TControl : DevComponents.Editors.VisualControlBase
            {
                return control.BackgroundStyle;
            }
        }
    }
}
