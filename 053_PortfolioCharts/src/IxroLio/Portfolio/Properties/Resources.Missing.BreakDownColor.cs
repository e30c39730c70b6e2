using System.Drawing;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Properties
{
    // The breakdown chart's colour accessors HedgeSettingsPanel2 loads its
    // five upper colour pickers from (UpdatePortfolio) and saves them back through (ApplySettings), which no file holds.
    // The pickers are rows 1 to 5 of its layout and, as the panel says, carry breakdown colours despite their names; the
    // accessors' own names give rows 1 and 2 (BackgroundTopColor, BackgroundBottomColor), and rows 3 to 5 follow the
    // settings' declaration order after them (ForegroundColor, GridColor, CashColor) - a reading, check it.
    internal sealed partial class Resources
    {
        internal static void SetBreakDownColor(PortfolioViewBreakDownSettings settings, Color color, char key1, char key2)
        {
            settings.BackgroundTopColor = color;
        }
    }
}
