using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The unrealized and realized colours ColorSettingsControl saves from its
    // pickers 7 and 8 (as the twin HedgeSettingsForm.SetUnRealized) and the on-screen test StrategyPartControl.RowCells makes before it
    // binds a row's cells (as the twin HedgeSettingsForm.GetIsOnScreen); no file holds them here.
    internal sealed partial class CurrencyRateControl
    {
        internal static void SetUnRealizedColor(PortfolioViewHistoryDataSettings settings, Color color, char key1, char key2) => settings.UnRealized = color;
        internal static void SetRealizedColor(PortfolioViewHistoryDataSettings settings, Color color, int key1, char key2) => settings.Realized = color;
        internal static bool GetGridIsOnScreen<T0>(T0 container, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer => container.IsOnScreen;
    }
}
