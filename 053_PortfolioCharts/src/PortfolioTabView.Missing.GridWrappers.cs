namespace PortfolioCharts
{
    // The wrappers GridAccessor and ctlPortfolio.FormsControl call on
    // PortfolioTabView and no file holds: the grid switch stands where designers set MultiSelect (between GroupByRow and
    // ReadOnly, as 006's ctlBook2.InitializeComponent); the comparison's first element. ႳႥႭ is a decoder-key type PortfolioTabView's
    // designer takes (it carries nothing). The trailing keys are obfuscation.
    internal sealed partial class PortfolioTabView
    {
        internal static void ConfigureGridPanel(DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, char key1, char key2) => panel.MultiSelect = value;

        internal static DevComponents.DotNetBar.SuperGrid.GridElement GetFirstValue<T0>(T0 e, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCompareElementsEventArgs => e.ElementA;
    }

    internal sealed class ႳႥႭ
    {
    }

    // RegionNameMap.Callbacks: a decoder-key type PortfolioTabView's designer takes (it carries nothing).
    internal static partial class RegionNameMap
    {
        internal sealed class Callbacks
        {
        }
    }
}
