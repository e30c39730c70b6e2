using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The switch its designer turns off on the grid's group-by row, which
    // no file holds; the group-by row's switch is its Visible (as the twin in 056's SecurityPickerForm proxies).
    internal sealed partial class VarSettingsControl
    {
        internal static void SetElementFlag<T0>(T0 element, bool value, int key1, int key2) where T0 : GridElement
        {
            element.Visible = value;
        }
    }
}
