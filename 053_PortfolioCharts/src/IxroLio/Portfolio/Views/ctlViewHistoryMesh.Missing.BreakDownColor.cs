using System.Drawing;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Views
{
    // The breakdown chart's colour accessors HedgeSettingsPanel2 loads its
    // five upper colour pickers from (UpdatePortfolio) and saves them back through (ApplySettings), which no file holds.
    // The pickers are rows 1 to 5 of its layout and, as the panel says, carry breakdown colours despite their names; the
    // accessors' own names give rows 1 and 2 (BackgroundTopColor, BackgroundBottomColor), and rows 3 to 5 follow the
    // settings' declaration order after them (ForegroundColor, GridColor, CashColor) - a reading, check it.
    public partial class ctlViewHistoryMesh
    {
        internal static void ApplyBreakDownColor(PortfolioViewBreakDownSettings settings, Color color, int key1, int key2)
        {
            settings.ForegroundColor = color;
        }

        internal static void StoreBreakDownColor(PortfolioViewBreakDownSettings settings, Color color, int key1, char key2)
        {
            settings.CashColor = color;
        }
    }
}
