using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace PortfolioCharts
{
    // The pressed mouse button its click handler tests and the metro
    // colour parameters its legend reads (as the twin line in PortfolioSettingsForm.3 reads them from the
    // StyleManager), which no file holds.
    internal sealed partial class SecurityAdjuster
    {
        internal static MouseButtons GetPressedButton<T0>(T0 e, int key1, int key2) where T0 : MouseEventArgs
        {
            return e.Button;
        }

        internal static MetroColorGeneratorParameters ResolveColorParameters(char key1, char key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }
    }
}
