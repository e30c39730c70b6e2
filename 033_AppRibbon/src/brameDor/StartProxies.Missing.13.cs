// Call wrappers that the start's code calls and no file held. MainForm.FindMainForm (MainForm.AutoSave.cs
// ApplyAutoSaveSettings: "the main form is then looked up, and nothing happens if none exists yet") returns the shared
// instance without creating it, as GetInstance (MainForm.Closing.cs) would create it; its argument is obfuscation.
// CollectionExtensions.CloseChildWindows (MainForm.Closing.cs's shutdown sequence) is not pinned by any caller or twin: it does
// nothing. RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog: the keyless form MainRibbonForm.CointegrationClicks.cs calls (its
// call carries no obfuscation keys), doing what its keyed twin (StartProxies.Missing.16.cs) does. The trailing char/int arguments
// are obfuscation and are ignored.
using System.Security;

namespace App.Ribbon
{
    internal sealed partial class MainForm
    {
        [SecuritySafeCritical]
        internal static MainForm FindMainForm(object unused)
        {
            return instance;
        }
    }

    internal static class CollectionExtensions
    {
        [SecuritySafeCritical]
        internal static void CloseChildWindows<T0>(T0 form, int key, char salt)
        {
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        [SecuritySafeCritical]
        internal static string ShowSaveDialog(string filter, string directory, string fileName)
        {
            return beeUI.Globals.SaveDialog(filter, directory, fileName);
        }
    }
}
