using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;

namespace App.OptionStrategyEditors
{
    // Not in the source: the grid column builder the strategy views call; key1 XOR key2 picks whose columns:
    // 17 the trades', 18 the strategy properties', 19 the legs' (securities').
    internal partial class StrategyPanelHost
    {
        internal static void CreateGridColumns(GridPanel panel, object[] additionalParameters, char key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 17:
                    Trade.CreateGridColumns(panel, additionalParameters);
                    break;
                case 18:
                    StrategyContext.CreateGridColumns(panel, additionalParameters);
                    break;
                case 19:
                    Security.CreateGridColumns(panel, additionalParameters);
                    break;
            }
        }
    }
}
