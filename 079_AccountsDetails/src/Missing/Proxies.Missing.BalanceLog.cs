// Obfuscator proxy calls the files of this part name and the tree does not hold, written from their
// callers; the trailing char/int arguments are obfuscation and are ignored.
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;

namespace DataImport
{
    internal sealed partial class SymbolDetailsPanel
    {
        internal static XRemoting.Data.UserStateManager GetUserStateManager(int keyA, int keyB)
        {
            return XRemoting.Session.UserStateManager;
        }
    }
}

namespace OblaRel
{
    // Unpinned: WriteMemoryLog only logs the account it is given.
    internal sealed partial class frmMIFID2
    {
        internal static void WriteMemoryLog(XRemoting.Data.BalanceManager manager, string cashAccountID)
        {
            zalneBex.Logger.DFZenvirel.Debug(cashAccountID);
        }

        internal static void UpdateBalance(XRemoting.Data.BalanceManager manager, string cashAccountID)
        {
            manager.GetBalance(cashAccountID);
        }
    }
}

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        internal static void Init(SuperGridControl grid, Font font)
        {
            beeUI.GridStyle.SetSuperGridStyle(grid, font);
        }
    }
}
