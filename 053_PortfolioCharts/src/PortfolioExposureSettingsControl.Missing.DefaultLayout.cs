using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The layout StrategyPartControl.Columns's GetStrategyColumns reads
    // its strategy columns from ("reads the current layout"), which no file holds: the saved default portfolio
    // layout (PortfolioLayout.GetDefault: the file's layout, or the built-in one when there is no file).
    internal sealed partial class PortfolioExposureSettingsControl
    {
        internal static object LoadDefaultLayout(char key1, int key2)
        {
            return PortfolioLayout.GetDefault();
        }
    }
}
