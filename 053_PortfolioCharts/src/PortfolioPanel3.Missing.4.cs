using System;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // The control-from-handle lookup its focus handler makes and the year
    // its month grouping takes, which no file holds.
    internal sealed partial class PortfolioPanel3
    {
        internal static Control ControlFromHandle(IntPtr handle, int key1, int key2)
        {
            return Control.FromHandle(handle);
        }

        internal static int GetYear(ref DateTime date, char key1, int key2)
        {
            return date.Year;
        }
    }
}
