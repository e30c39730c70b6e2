using System;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // The wrappers ChartPartControl.GreeksLoading (an expiry's year, the open-ended expiry
    // check), ChartPartControl2.HedgeSettings (an axis's major grid, as the twin HedgeHistoryPanel.Settings colours it beside the tick marks),
    // GridPartControl.ControlBuilding (the panel style's two back colours, its keys' XOR 5 and 6 as the scheme parts 51 and 52 it sets them
    // to) and ixrolio.portfolio_decompiled (its report's padded columns) call as StyleHelper, which no file holds.
    internal static partial class StyleHelper
    {
        internal static int GetYear(ref DateTime date, int key1, int key2) => date.Year;

        internal static bool IsBefore(DateTime first, DateTime second, int key1, int key2) => first < second;

        internal static Grid GetMajorGrid<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.MajorGrid;

        internal static ColorEx GetBackColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle
        {
            switch ((key1 ^ key2) - 5)
            {
                case 0:
                    return style.BackColor;
                case 1:
                    return style.BackColor2;
                default:
                    return null;
            }
        }

        internal static string PadRightText<T0>(T0 text, int width, int key1, char key2) where T0 : class => (text as string).PadRight(width);
    }
}
