using System.Drawing;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // The picker's colour PortfolioColorSettingsPanel saves through this
    // class, which no file holds.
    internal static partial class ChartStripLineStyles
    {
        internal static Color GetSelectedColor<T0>(T0 button, int key1, int key2) where T0 : ColorPickerButton => button.SelectedColor;
    }
}
