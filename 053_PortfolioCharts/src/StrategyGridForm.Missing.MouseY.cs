using System.Windows.Forms;

namespace PortfolioCharts
{
    // The mouse Y its legend click hit test takes, which no file holds.
    internal sealed partial class StrategyGridForm
    {
        internal static int GetMouseY<T0>(T0 e, int key1, int key2) where T0 : MouseEventArgs
        {
            return e.Y;
        }
    }
}
