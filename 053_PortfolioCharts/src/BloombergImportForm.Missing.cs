using System.Windows.Forms;

namespace PortfolioCharts
{
    // The error dialog SecurityFactory and ctlReportsPortfolios show (as 047's and 039's
    // ShowTaskErrorDialog), which no file holds.
    internal sealed partial class BloombergImportForm
    {
        internal static Form ShowTaskErrorDialog<T0, T1, T2>(T0 title, T1 message, bool showDetails, T2 owner, int key1, int key2) where T0 : class where T1 : class where T2 : IWin32Window
            => beeUI.beeDialogs.ShowTaskError(title as string, message as string, showDetails, owner);
    }
}
