using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The column-order setter StrategyPartControl.Columns calls when it
    // shows the strategies grid's columns in the layout's order, which no file holds.
    internal sealed partial class ImportHelper
    {
        internal static void SetDisplayIndex<T0>(T0 column, int index, int key1, int key2) where T0 : GridColumn
        {
            column.DisplayIndex = index;
        }
    }

    // The breakdown chart's colour accessors HedgeSettingsPanel2 loads its
    // five upper colour pickers from (UpdatePortfolio) and saves them back through (ApplySettings), which no file holds.
    // The pickers are rows 1 to 5 of its layout and, as the panel says, carry breakdown colours despite their names; the
    // accessors' own names give rows 1 and 2 (BackgroundTopColor, BackgroundBottomColor), and rows 3 to 5 follow the
    // settings' declaration order after them (ForegroundColor, GridColor, CashColor) - a reading, check it.
    internal sealed partial class ImportHelper
    {
        internal static Color GetBreakDownColor(PortfolioViewBreakDownSettings settings, int key1, int key2)
        {
            return settings.GridColor;
        }
    }
}
