// Proxies the simple chain (ChainGridPanel) calls, pinned by their names and call sites.
using System.IO;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison
    {
        // Formats the active column group's header text into the decoded format.
        internal static object Format<T0, T1>(T0 format, T1 arg, char key, char salt) where T0 : class
        {
            return string.Format(format as string, arg);
        }

        // The trade list has nothing to bring up to date before the chain reads its quantity: does nothing.
        internal static void UpdateTrades<T0>(T0 trades, char key, char salt) where T0 : galdaLio.Trades.TradeList
        {
        }

        internal static int GetFirstVisibleRowIndex<T0>(T0 panel, int key, int salt) where T0 : GridPanel
        {
            return panel.FirstOnScreenRowIndex;
        }

        // Which property of the strike and separator columns it sets is not pinned: does nothing.
        internal static void SetDefaultLinkColor(GridColumn column, bool value)
        {
        }

        internal static bool HasSettings(string fileName)
        {
            return File.Exists(fileName);
        }
    }
}
