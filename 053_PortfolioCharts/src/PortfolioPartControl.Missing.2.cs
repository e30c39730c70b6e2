using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // The grid font the constructor sets (as the twin
    // PortfolioColorSettingsControl.SetGridFont) and the decoder-key type OptionsDialog's designer hands its decoder,
    // which no file holds.
    internal sealed partial class PortfolioPartControl
    {
        private static void SetGridFont<T0, T1>(T1 grid, T0 font, char key1, int key2) where T0 : class where T1 : Control => grid.Font = font as Font;

        internal sealed class ValueSelectors
        {
        }
    }
}
