using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The breakdown chart's colour accessors HedgeSettingsPanel2 loads its
    // five upper colour pickers from (UpdatePortfolio) and saves them back through (ApplySettings), which no file holds.
    // The pickers are rows 1 to 5 of its layout and, as the panel says, carry breakdown colours despite their names; the
    // accessors' own names give rows 1 and 2 (BackgroundTopColor, BackgroundBottomColor), and rows 3 to 5 follow the
    // settings' declaration order after them (ForegroundColor, GridColor, CashColor) - a reading, check it.
    // Also a nested type HedgeSettingsPanel2 hands a decoder as key (no text: its table is not in the source).
    internal sealed partial class PortfolioGridControl
    {
        internal static Color GetBackgroundTopColor(PortfolioViewBreakDownSettings settings, int key1, int key2)
        {
            return settings.BackgroundTopColor;
        }

        internal sealed class SortCache
        {
        }
    }
}

namespace PortfolioCharts
{
    // The clone's name dialog ctlIxroLioPortfolio.Strategies opens: the name box's border
    // style its designer sets the class and corner type on, which no file holds.
    internal sealed partial class PortfolioGridControl
    {
        internal static DevComponents.DotNetBar.ElementStyle GetTextBoxBorderStyle(DevComponents.DotNetBar.Controls.TextBoxX textBox, int key1, int key2)
        {
            return textBox.Border;
        }
    }
}
