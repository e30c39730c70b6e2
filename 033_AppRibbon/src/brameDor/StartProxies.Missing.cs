// The call wrappers MainRibbonForm.91.3.MenuContext.cs calls and no file
// holds, each doing what its twin line in MainWindow.Ribbon.cs (ActionState, the other version of the same handlers)
// or RibbonIcebergVolatilityFinder.it.cs does in plain code; the trailing key arguments are obfuscation and ignored.
using System.Security;

namespace App.Ribbon
{
    internal partial class WatchlistSettingsPanel
    {
        // As RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog: the file chosen in the open dialog (filter, folder, name).
        [SecuritySafeCritical]
        internal static string ShowOpenDialog<T0, T1, T2>(T0 filter, T1 directory, T2 fileName, int key, char salt) where T0 : class where T1 : class where T2 : class
        {
            return beeUI.Globals.OpenDialog(filter as string, directory as string, fileName as string);
        }
    }

    internal partial class IcebergSettingsPanel
    {
        // Key-switched like the RunStrategyAction wrappers in StartKeySwitched.Missing.cs: no caller pins a key (no twin
        // line shows the plain call), so it does nothing.
        [SecuritySafeCritical]
        internal static void RunStrategyAction<T0>(T0 target, int key, int salt) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyFinderResults
    {
        // As RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog: the file named in the save dialog.
        [SecuritySafeCritical]
        internal static string ShowSaveDialog<T0, T1, T2>(T0 filter, T1 directory, T2 fileName, int key, int salt) where T0 : class where T1 : class where T2 : class
        {
            return beeUI.Globals.SaveDialog(filter as string, directory as string, fileName as string);
        }
    }

    internal partial class RibbonStockScanner
    {
        // The dialog title: the twin line formats the hidden text with the template caption (string.Format).
        [SecuritySafeCritical]
        internal static string GetResourceString<T0, T1>(T1 format, T0 arg, char key, int salt) where T1 : class
        {
            return string.Format(format as string, arg);
        }
    }

    internal static partial class RibbonIcebergStrategyPlanning
    {
        // A cancelled dialog's name: the twin line tests string.IsNullOrEmpty.
        [SecuritySafeCritical]
        internal static bool IsEmpty<T0>(T0 value, char key, char salt) where T0 : class
        {
            return string.IsNullOrEmpty(value as string);
        }
    }

    internal static partial class RibbonOrderManager
    {
        // The button's checked state set (the twin sets ButtonItem.Checked).
        [SecuritySafeCritical]
        internal static void SetChecked<T0>(T0 item, bool value, int key, int salt) where T0 : DevComponents.DotNetBar.ButtonItem
        {
            item.Checked = value;
        }
    }
}

namespace brameDor
{
    public static partial class MethodExtensions
    {
        // The button's checked state (the twin reads ButtonItem.Checked).
        [SecuritySafeCritical]
        internal static bool IsChecked<T0>(T0 item, int key, char salt) where T0 : DevComponents.DotNetBar.ButtonItem
        {
            return item.Checked;
        }
    }
}
