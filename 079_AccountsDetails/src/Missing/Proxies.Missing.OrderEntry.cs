// Obfuscator proxies and members the feed's order-entry control (DataImport.OrderEntryPanel: ucSymbolSelectorPlain.Logic.cs,
// OrderEntryPanel.cs) calls and no built file holds, written from its calls; the trailing char/int arguments are obfuscation
// and are ignored.
using System;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Controls;

namespace AccountsDetails
{
    internal sealed partial class NamedEntry
    {
        // The empty-symbol prompt of the order-entry control.
        internal static void ShowTaskDialog(string title, string text, bool modal, IWin32Window owner, int keyA, char keyB)
        {
            beeDialogs.ShowTaskMessage(title, text, modal, owner);
        }

        // The entered text is the selection's ID (as 086's twin of the control sets it).
        internal static void SetSymbolName(SymbolSelection selection, string name, int keyA, int keyB)
        {
            selection.ID = name;
        }
    }

    internal sealed partial class SymbolSelectionForm
    {
        // The same bodies as in DataImport/SymbolSelectionForm.cs (left out).
        internal static void SetComboItemValue<T0>(T0 combo, int value, short key1, int key2) where T0 : ComboBoxEx
        {
            ComboItem.SetComboItem(combo, value);
        }

        internal static SymbolSelection CopySymbolSelection<T0>(T0 selection, short key1, int key2) where T0 : SymbolSelection
        {
            return selection.CreateCopy();
        }
    }
}

namespace DataImport
{
    internal sealed partial class MarketOrderForm
    {
        // Called from static constructors to hook the obfuscator's assembly resolver, which is not in the source: does nothing.
        internal static void EnsureResolverHooked()
        {
        }
    }

    // The feed the order-entry control's selections name (SymbolSelection.DataFeed), as 086's twin names its feed by its type.
    internal static class DataFeedManager
    {
        internal static readonly Type Provider = typeof(OblaRel.OblaRel);
    }
}

namespace OblaRel
{
    public partial class OblaRel
    {
        // Under Mono user32 is not there: the focus is read and set through the Windows Forms driver (XplatUI), as
        // beeUI.UIExtensions.PostMessage posts messages (EnsureMainForm).
        private static IntPtr GetFocusedHandle()
        {
            try { return GetFocus(); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return (IntPtr?)XplatUI?.GetMethod("GetFocus", Any, null, Type.EmptyTypes, null)?.Invoke(null, null) ?? IntPtr.Zero;
            }
        }

        private static void SetFocusedHandle(IntPtr handle)
        {
            try { SetFocus(handle); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                XplatUI?.GetMethod("SetFocus", Any, null, new[] { typeof(IntPtr) }, null)?.Invoke(null, new object[] { handle });
            }
        }

        private static readonly Type XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
        private const System.Reflection.BindingFlags Any = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
    }
}

namespace OblaRel.Resources
{
    internal sealed partial class Zenvirel
    {
        // The empty-symbol prompt's title and text; the .resx is not in the source.
        internal static string DataFeed()
        {
            return ResourceManager.GetString(nameof(DataFeed), resourceCulture);
        }

        internal static string Select_Symbol()
        {
            return ResourceManager.GetString(nameof(Select_Symbol), resourceCulture);
        }
    }
}
