// Designer proxy members of StrategyPanels.PriceFilterDialog that the left-out
// settings panels' and dialogs' InitializeComponent call and no file holds, each doing the designer step its name and
// arguments say, the style's CornerType, as StrategySettingsPanel3.2's designer sets it in plain code.
using DevComponents.DotNetBar;

namespace StrategyPanels
{
    internal sealed partial class PriceFilterDialog
    {
        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, int key1, int key2) where T0 : ElementStyle
        {
            style.CornerType = cornerType;
        }
    }
}
