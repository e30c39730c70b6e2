using beeUI;

namespace App.OptionInfo
{
    // ShowTaskDialog moved from SymbolDetailsPanel.cs (left out), which the legs grid's .8.2 calls.
    internal sealed partial class SymbolDetailsPanel
    {
        internal static System.Windows.Forms.Form ShowTaskDialog<TMessage, TOwner, TTitle>(
            TTitle title, TMessage message, bool flag, TOwner owner, int code1, char code2)
            where TMessage : class where TOwner : System.Windows.Forms.IWin32Window where TTitle : class
        {
            // The title and message arrive as reference types and are passed on through an "as
            // string" cast, so any value that is not a string reaches the dialog as null.
            return beeDialogs.ShowTaskMessage(title as string, message as string, flag, owner);
        }
    }
}
