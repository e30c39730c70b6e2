using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl.Styling, PortfolioCharts.bd and
    // PortfolioHistoryControl.Settings (a control's back colour, the gradient's first colour beside the chart's
    // BackSecondaryColor), PortfolioCharts.bd/PortfolioExposureSettingsControl (the exposure grid colour),
    // PortfolioHistoryControl.Settings (the negative colour its cells take for values not above zero),
    // PortfolioSettingsControl3's designer (the fourth general picker, the grid colour) and StrategyPartControl.CellToolTips (a column's
    // sort) call as PortfolioSettingsControl2, which no file holds.
    internal sealed partial class PortfolioSettingsControl2
    {
        internal static void SetControlBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control => control.BackColor = color;
        internal static Color GetGridColor<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewExposureSettings => settings.GridColor;
        internal static Color GetHistoryColor<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewHistoryDataSettings => settings.NegativeColor;
        internal static Color GetSettingsColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings => settings.GridColor;
        internal static SortDirection GetSortDirection<T0>(T0 column, char key1, int key2) where T0 : GridColumn => column.SortDirection;
    }
}
