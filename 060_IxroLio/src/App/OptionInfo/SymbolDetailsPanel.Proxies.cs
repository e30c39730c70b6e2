namespace App.OptionInfo
{
    internal sealed partial class SymbolDetailsPanel
    {
        internal static void ShowTaskDialog<T0, T1, T2>(T0 title, T2 message, bool modal, T1 ownerWindow, int key1, char key2) where T0 : class where T1 : System.Windows.Forms.IWin32Window where T2 : class
        {
            beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, modal, ownerWindow);
        }
    }
}
