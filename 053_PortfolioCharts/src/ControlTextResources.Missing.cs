using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers PortfolioPartControl (its one-row grid's row headers, as
    // the twin list GridPartControl.ColumnPanelSetup turns them off) and PortfolioView.2 (the expiry exposure page's settings, beside the
    // underlying page's ExposureByUnderlying) call as ControlTextResources, which no file holds.
    internal static partial class ControlTextResources
    {
        internal static void SetShowRowHeaders<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel => panel.ShowRowHeaders = value;
        internal static PortfolioViewExposureSettings GetExposureSettings<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewSettings => settings.ExposureByExpiry;
    }
}
