/*
 * Cycles tab indexes through a fixed table of eight tab color values, so the ninth tab reuses the
 * first color.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace TradingRoom
{
    public partial class ctlTradingRoom : UserControl
    {
        static class TabColors
        {
            static eTabItemColor[] colors = 
            {
                (eTabItemColor)16,
                (eTabItemColor)17,
                (eTabItemColor)18,
                (eTabItemColor)19,
                (eTabItemColor)20,
                (eTabItemColor)21,
                (eTabItemColor)22,
                (eTabItemColor)23
            };

            public static eTabItemColor GetTabColor(int tabIndex)
            {
                // Index 10 gives 10 % 8 = 2, which selects the third entry.
                return colors[tabIndex % colors.Length];
            }
        }
    }
}
